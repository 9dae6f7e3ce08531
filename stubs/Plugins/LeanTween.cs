// Stand-in for the LeanTween tween plug-in: tweens of position, scale and values over frames with the named easing curves.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only these seven easing curves exist in this stub, while LeanTween's own LeanTweenType has many
/// more, such as in-out, quadratic, elastic, bounce, punch and spring curves.
/// </summary>
public enum LeanTweenType
{
	linear,
	easeInSine,
	easeOutSine,
	easeInCubic,
	easeOutCubic,
	easeInBack,
	easeOutBack,
}

public class LTDescr
{
	static int s_NextId;

	internal GameObject m_Target;
	internal Action<LTDescr> m_Begin;
	internal Action<float> m_Apply;
	internal float m_Time;
	internal float m_Passed;
	internal bool m_Begun;
	internal LeanTweenType m_Ease = LeanTweenType.linear;

	/// <summary>
	/// uniqueId here is a plain running count starting at 1, whereas LeanTween derives it from the
	/// tween's pool slot and a reuse counter.
	/// </summary>
	public readonly int uniqueId = ++s_NextId;

	public Action onComplete;

	public LTDescr setEase(LeanTweenType easeType)
	{
		m_Ease = easeType;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	/// <summary>Moves the tween on by one frame; true when it has reached its end.</summary>
	internal bool Step(float delta)
	{
		if (!m_Begun)
		{
			m_Begun = true;
			if (m_Begin != null)
				m_Begin(this);
		}
		m_Passed += delta;
		float ratio = m_Time <= 0 ? 1 : Math.Min(1, m_Passed / m_Time);
		if (m_Apply != null)
			m_Apply(Ease(m_Ease, ratio));
		return ratio >= 1;
	}

	static float Ease(LeanTweenType ease, float t)
	{
		const float back = 1.70158f;
		switch (ease)
		{
			case LeanTweenType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
			case LeanTweenType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case LeanTweenType.easeInCubic: return t * t * t;
			case LeanTweenType.easeOutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
			case LeanTweenType.easeInBack: return t * t * ((back + 1) * t - back);
			case LeanTweenType.easeOutBack: t -= 1; return t * t * ((back + 1) * t + back) + 1;
			default: return t;
		}
	}
}

/// <summary>Tweens run in the frame loop through a hidden object that survives scene loads; a tween ends with its object.</summary>
public static class LeanTween
{
	class Runner : MonoBehaviour
	{
		void Update()
		{
			foreach (LTDescr tween in s_Tweens.ToArray())
			{
				if (!s_Tweens.Contains(tween))
					continue;
				if (!tween.m_Target)
				{
					s_Tweens.Remove(tween);
					continue;
				}
				if (tween.Step(Time.deltaTime))
				{
					s_Tweens.Remove(tween);
					if (tween.onComplete != null)
						tween.onComplete();
				}
			}
		}
	}

	static readonly List<LTDescr> s_Tweens = new List<LTDescr>();
	static Runner s_Runner;

	static LTDescr Add(GameObject go, float time, Action<LTDescr> begin)
	{
		if (!s_Runner)
		{
			s_Tweens.Clear();
			GameObject host = new GameObject("~LeanTween");
			UnityEngine.Object.DontDestroyOnLoad(host);
			s_Runner = host.AddComponent<Runner>();
		}
		LTDescr tween = new LTDescr { m_Target = go, m_Time = time, m_Begin = begin };
		s_Tweens.Add(tween);
		return tween;
	}

	static Action<LTDescr> From(Func<float> get, Action<float> set, float to)
	{
		return d =>
		{
			float from = get();
			d.m_Apply = k => set(from + (to - from) * k);
		};
	}

	static Action<LTDescr> From(Func<Vector3> get, Action<Vector3> set, Vector3 to)
	{
		return d =>
		{
			Vector3 from = get();
			d.m_Apply = k => set(from + (to - from) * k);
		};
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, From(() => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), to));
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, From(() => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), to));
	}

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, From(() => t.localPosition, v => t.localPosition = v, to));
	}

	public static LTDescr move(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, From(() => t.position, v => t.position = v, to));
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, time, From(() => t.localScale, v => t.localScale = v, to));
	}

	public static LTDescr value(GameObject go, Action<float> callOnUpdate, float from, float to, float time)
	{
		return Add(go, time, From(() => from, callOnUpdate, to));
	}

	public static LTDescr delayedCall(GameObject go, float delayTime, Action callback)
	{
		return Add(go, delayTime, null).setOnComplete(callback);
	}

	/// <summary>Stops every tween of the object where it is, without its completion.</summary>
	public static void cancel(GameObject go)
	{
		s_Tweens.RemoveAll(t => t.m_Target == go);
	}

	public static void cancel(GameObject go, int uniqueId, bool callOnComplete)
	{
		LTDescr tween = s_Tweens.Find(t => t.m_Target == go && t.uniqueId == uniqueId);
		if (tween == null)
			return;
		s_Tweens.Remove(tween);
		if (callOnComplete && tween.onComplete != null)
			tween.onComplete();
	}
}
