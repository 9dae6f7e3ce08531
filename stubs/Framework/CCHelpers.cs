// Stand-in for the maker's CC helpers: animation entries, screen-to-UI conversion, move action, transform and collection extensions, Pair and the tap gesture.
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;
using ZenmeNia;

/// <summary>One animation clip: its key (the clip name), a tag, the wrap mode, a fade time and the resource it loads from.</summary>
public class CCAnimationData
{
	public string Key;
	public string Tag;
	public WrapMode WrapMode;
	public float FadeTime;
	public string Resource;

	public CCAnimationData()
	{
	}

	public CCAnimationData(string name, string tag, WrapMode wrapMode, float fadeTime, string resource)
	{
		Key = name;
		Tag = tag;
		WrapMode = wrapMode;
		FadeTime = fadeTime;
		Resource = resource;
	}
}

public static class CCTool
{
	/// <summary>The point of the UI plane (z 0) under a screen point, through the UI camera.</summary>
	public static Vector3 GetScreenToUIWorldPos(Vector2 screenPos)
	{
		Vector3 pos = CocoMainController.UICamera.ScreenToWorldPoint(screenPos);
		pos.z = 0;
		return pos;
	}
}

public static class CCAction
{
	public static LTDescr MoveLocal(GameObject go, Vector3 to, float time, LeanTweenType ease)
	{
		return LeanTween.moveLocal(go, to, time).setEase(ease);
	}
}

public static class CCTransformExtensions
{
	public static void SetLocal_X(this Transform t, float x) { t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z); }

	public static void SetLocal_Y(this Transform t, float y) { t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z); }

	public static float GetWidth(this RectTransform t) { return t.sizeDelta.x; }

	public static void SetWidth(this RectTransform t, float width) { t.sizeDelta = new Vector2(width, t.sizeDelta.y); }

	/// <summary>The first descendant with this name, depth first.</summary>
	public static Transform FindNode(this Transform t, string nodeName)
	{
		foreach (Transform child in t)
		{
			if (child.name == nodeName)
				return child;
			Transform found = child.FindNode(nodeName);
			if (found != null)
				return found;
		}
		return null;
	}
}

public static class CCCollectionExtensions
{
	static readonly System.Random s_Random = new System.Random();

	public static T GetRandomItem<T>(this List<T> list) { return list.Count == 0 ? default(T) : list[s_Random.Next(list.Count)]; }

	public static V GetValue<K, V>(this Dictionary<K, V> dict, K key)
	{
		V value;
		return dict.TryGetValue(key, out value) ? value : default(V);
	}
}

public class Pair<A, B>
{
	public A First;
	public B Second;

	public Pair(A first, B second)
	{
		First = first;
		Second = second;
	}
}

public class TapGesture
{
	public TapGesture(Vector2 position) { Position = position; }

	public Vector2 Position { get; private set; }
}

public class TapGestureSignal : Signal<TapGesture>
{
}
