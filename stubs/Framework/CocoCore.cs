// Stand-in for the maker's framework (ZenmeNia part): injection context, global data, modules, signals, store, loading, sprites, audio, Android bridge and their data types.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace ZenmeNia
{
	/// <summary>
	/// The injection context: one instance a type, made on first use with its [Inject] properties filled and,
	/// for global data, its Init run. Scene objects are never made here: they are bound.
	/// </summary>
	public static class CocoRoot
	{
		static readonly Dictionary<Type, object> s_Instances = new Dictionary<Type, object>();

		public static T GetInstance<T>() { return (T)GetInstance(typeof(T)); }

		static object GetInstance(Type type)
		{
			object instance;
			if (s_Instances.TryGetValue(type, out instance) || typeof(Component).IsAssignableFrom(type))
				return instance;
			instance = Activator.CreateInstance(type, true);
			s_Instances[type] = instance;
			Inject(instance);
			if (instance is CocoGlobalData globalData)
				globalData.RunInit();
			return instance;
		}

		public static void Bind<T>(T value) { s_Instances[typeof(T)] = value; }

		public static void Unbind<T>() { s_Instances.Remove(typeof(T)); }

		public static void Inject(object target)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (p.IsDefined(typeof(InjectAttribute)) && p.CanWrite)
						p.SetValue(target, GetInstance(p.PropertyType));
				}
			}
		}

		/// <summary>Forgets every instance: a new game.</summary>
		public static void Clear() { s_Instances.Clear(); }
	}

	public class CocoGlobalData
	{
		public CocoSceneID BackToSceneID { get; set; }

		public CocoSceneID CurSceneID { get; set; }

		internal void RunInit() { Init(); }

		protected virtual void Init()
		{
		}

		public virtual void ClearRvRelease()
		{
		}
	}

	/// <summary>A part of the game that the main controller adds; it makes its objects when added and cleans them when destroyed.</summary>
	public class CocoModuleBase : MonoBehaviour
	{
		internal void Init() { InitObjects(); }

		protected virtual void InitObjects()
		{
		}

		protected virtual void CleanObjects()
		{
		}

		protected void BindValue<T>(T value) { CocoRoot.Bind(value); }

		protected void Unbind<T>() { CocoRoot.Unbind<T>(); }

		void OnDestroy() { CleanObjects(); }
	}

	public class CocoSignal<A, B> : Signal<A, B>
	{
	}

	public class CocoUIButtonClickSignal : Signal<CocoUINormalButton>
	{
	}

	public class CocoStoreUpdateStateSignal : Signal
	{
	}

	public enum CocoSceneID
	{
		None,
		Map,
		Contest,
		Spa,
		Clinic,
	}

	public enum CocoStoreID
	{
		None,
		Clinic,
		Spa,
		UltimateDance,
	}

	public enum CocoAudioID
	{
		None,
	}

	public enum CocoRoleBoneID
	{
		Head,
		LeftFoot,
		RightFoot,
	}

	public enum CocoMiniStoreOpenType
	{
		ItemClickMiniStore,
	}

	public enum IModalMaskType
	{
		Masked,
		NonMasked,
	}

	public enum CocoLockType
	{
		None,
		Purchase,
	}

	/// <summary>Named categories; the colour categories are used by number.</summary>
	public enum CocoMakeupCategory
	{
		GirlHead = 0,
		BoyHead = 1,
		GirlCloth = 3,
		BoyCloth = 4,
	}

	public static class CocoStoreKey
	{
		public const string MainStorePopupPath = "Popup/MainStore";
	}

	/// <summary>The store stand-in: nothing is bought; only a test's own call to SetPurchased buys an item, for that run.</summary>
	public class CocoStoreControl
	{
		readonly HashSet<CocoStoreID> m_Purchased = new HashSet<CocoStoreID>();

		public bool IsPurchased(CocoStoreID storeId) { return m_Purchased.Contains(storeId); }

		public void SetPurchased(CocoStoreID storeId) { m_Purchased.Add(storeId); }
	}

	/// <summary>Items unlocked for a while by a rewarded video.</summary>
	public class CocoDressStateModel
	{
		public HashSet<string> TempUnlockFlags { get; } = new HashSet<string>();

		public void ClearTempUnlockFlags() { TempUnlockFlags.Clear(); }
	}

	public class CocoGlobalRecordModel
	{
	}

	public class CocoDressItemModelSet
	{
		public string itemId;
	}

	public class CocoRoleDressItemHolder
	{
	}

	public class CocoMakeupItemData
	{
		public CocoMakeupCategory Category;
		public int m_Index;
	}

	public class CocoLockableItemData
	{
		public string itemId;
		public CocoStoreID storeProductId;
		public CocoLockType lockType;
	}

	public static class CocoLoad
	{
		public enum TransStayOption
		{
			/// <summary>The copy keeps the prefab's local place under its new parent.</summary>
			Non,
		}

		public static T Instantiate<T>(string path, Transform parent, TransStayOption option) where T : Component
		{
			GameObject prefab = Resources.Load<GameObject>(path);
			if (prefab == null)
			{
				Debug.LogError("CocoLoad: no prefab at " + path);
				return null;
			}
			return UnityEngine.Object.Instantiate(prefab, parent).GetComponent<T>();
		}

		/// <summary>Without a prefab at the path, a new object with the component is made under the parent.</summary>
		public static T InstantiateOrCreate<T>(string path, Transform parent, TransStayOption option) where T : Component
		{
			if (Resources.Load<GameObject>(path) != null)
				return Instantiate<T>(path, parent, option);
			GameObject go = new GameObject(typeof(T).Name);
			go.transform.SetParent(parent, false);
			return go.AddComponent<T>();
		}
	}

	public static class CocoSprite
	{
		public static void SetSprite(Image image, string path, bool nativeSize = false)
		{
			image.sprite = Resources.Load<Sprite>(path);
			if (nativeSize)
				image.SetNativeSize();
		}
	}

	/// <summary>The audio stand-in: a sound is its path written to the log.</summary>
	public static class CocoAudio
	{
		public static void PlaySound(string path) { Debug.Log("Sound: " + path); }
	}

	/// <summary>The Android bridge stand-in: the locale of the environment (LANG, e.g. en_US.UTF-8 gives en_US).</summary>
	public static class CocoCommonAndroid
	{
		public static string GetCurrentLanguage()
		{
			string lang = Environment.GetEnvironmentVariable("LANG");
			return string.IsNullOrEmpty(lang) ? "en_US" : lang.Split('.')[0];
		}
	}
}

namespace TallenorPlay
{
	/// <summary>A value that tells its listeners when it changes to another value.</summary>
	public class TallenorDetectableValue<T>
	{
		T m_Value;

		public Action<T> onValueChanged;

		public TallenorDetectableValue(T value) { m_Value = value; }

		public T Value
		{
			get { return m_Value; }
			set
			{
				if (EqualityComparer<T>.Default.Equals(m_Value, value))
					return;
				m_Value = value;
				if (onValueChanged != null)
					onValueChanged(value);
			}
		}
	}
}
