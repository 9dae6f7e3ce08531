// Stand-in for the Unity engine's player loop: component lifecycle, coroutines, delayed destruction, scene loading and Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The running game that the host drives: it advances frames as the engine's player loop does.
	/// Awake runs when a component wakes on an active object, Start once before its first Update,
	/// FixedUpdate at the fixed step, coroutines once a frame, Destroy at the end of the frame.
	/// </summary>
	public static class Engine
	{
		internal sealed class Hooks
		{
			public Action Start, Update, LateUpdate, FixedUpdate, OnDestroy;
		}

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static string s_PendingScene;
		static double s_Time, s_FixedTime;

		internal static List<GameObject> Objects { get { return s_Objects; } }

		/// <summary>The name of the scene loaded last.</summary>
		public static string ActiveScene { get; private set; }

		/// <summary>The objects of the running game that have no parent.</summary>
		public static GameObject[] Roots
		{
			get { return s_Objects.FindAll(go => go.transform.parent == null && go).ToArray(); }
		}

		/// <summary>A scene is made by a builder that the host registers under the scene's name.</summary>
		public static void RegisterScene(string sceneName, Action build) { s_Scenes[sceneName] = build; }

		/// <summary>Loads at the start of the next frame: every object not kept by DontDestroyOnLoad goes first.</summary>
		internal static void LoadScene(string sceneName)
		{
			if (!s_Scenes.ContainsKey(sceneName))
				throw new ArgumentException("No scene is registered under the name " + sceneName);
			s_PendingScene = sceneName;
		}

		/// <summary>Destroys everything, forgets the time and the prefabs' copies: a new game.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Roots)
				DestroyNow(go);
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Destroys.Clear();
			s_PendingScene = null;
			ActiveScene = null;
			s_Time = s_FixedTime = 0;
			Time.frameCount = 0;
			Input.Clear();
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		static void Frame()
		{
			Time.frameCount++;
			s_Time += Time.deltaTime;
			if (s_PendingScene != null)
			{
				string sceneName = s_PendingScene;
				s_PendingScene = null;
				foreach (GameObject go in Roots)
				{
					if (!go.m_Persistent)
						DestroyNow(go);
				}
				ActiveScene = sceneName;
				Debug.Log("Scene loaded: " + sceneName);
				s_Scenes[sceneName]();
			}

			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b && !b.m_Started && b.isActiveAndEnabled)
				{
					b.m_Started = true;
					Call(b.m_Hooks.Start);
				}
			}
			while (s_FixedTime + Time.fixedDeltaTime <= s_Time + 1e-6)
			{
				s_FixedTime += Time.fixedDeltaTime;
				Each(h => h.FixedUpdate);
			}
			Each(h => h.Update);
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Frame >= Time.frameCount || c.m_Done)
					continue;
				object wait = c.m_Wait;
				// Only null, WaitForSeconds and a finished Coroutine let a coroutine go on here,
				// and WaitForEndOfFrame is handled after LateUpdate. Any other yielded value, such
				// as an int, is never resumed, whereas Unity resumes a coroutine one frame after
				// an unknown value.
				if (wait == null || (wait is WaitForSeconds && s_Time >= c.m_ResumeAt - 1e-6) || (wait is Coroutine other && other.m_Done))
					Advance(c);
			}
			Each(h => h.LateUpdate);
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (!c.m_Done && c.m_Wait is WaitForEndOfFrame)
					Advance(c);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);

			foreach (KeyValuePair<Object, double> pair in s_Destroys.ToArray())
			{
				if (pair.Value <= s_Time + 1e-6)
				{
					s_Destroys.Remove(pair);
					if (pair.Key)
						DestroyNow(pair.Key);
				}
			}
			s_Behaviours.RemoveAll(b => !b);
			Input.EndFrame();
		}

		static void Each(Func<Hooks, Action> hook)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b && b.m_Started && b.isActiveAndEnabled)
					Call(hook(b.m_Hooks));
			}
		}

		static void Call(Action action)
		{
			if (action == null)
				return;
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		/// <summary>Wakes every component not yet awake on this object and its active children.</summary>
		internal static void Awaken(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is MonoBehaviour b && !b.m_Awoken)
					Awaken(b);
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
				Awaken(child.gameObject);
		}

		internal static void Awaken(MonoBehaviour b)
		{
			b.m_Awoken = true;
			// No OnEnable or OnDisable hook is looked up or ever called in this stub, unlike
			// Unity, which calls them when a component or its object is enabled or disabled.
			b.m_Hooks = new Hooks
			{
				Start = Hook(b, "Start"),
				Update = Hook(b, "Update"),
				LateUpdate = Hook(b, "LateUpdate"),
				FixedUpdate = Hook(b, "FixedUpdate"),
				OnDestroy = Hook(b, "OnDestroy"),
			};
			s_Behaviours.Add(b);
			Call(Hook(b, "Awake"));
		}

		/// <summary>The engine finds these methods by name, whatever their access, from the most derived class up.</summary>
		static Action Hook(MonoBehaviour b, string methodName)
		{
			for (Type t = b.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				// Only methods returning void are taken, so an IEnumerator Start, which Unity runs
				// as a coroutine, is never called here.
				if (m != null && m.ReturnType == typeof(void))
					return (Action)Delegate.CreateDelegate(typeof(Action), b, m);
			}
			return null;
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj)
				s_Destroys.Add(new KeyValuePair<Object, double>(obj, s_Time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.m_Children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray())
					DestroyNow(c);
				if (go.transform.m_Parent != null)
					go.transform.m_Parent.m_Children.Remove(go.transform);
				go.m_Destroyed = true;
				s_Objects.Remove(go);
			}
			else if (obj is Component c && !(c is Transform) && !c.m_Destroyed)
			{
				if (c is MonoBehaviour b && b.m_Awoken)
					Call(b.m_Hooks.OnDestroy);
				c.m_Destroyed = true;
				c.gameObject.m_Components.Remove(c);
			}
			StopInactiveCoroutines();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { m_Owner = owner };
			c.m_Stack.Push(routine);
			s_Coroutines.Add(c);
			Advance(c);
			return c;
		}

		/// <summary>Coroutines stop with their object: when it is destroyed or no longer active.</summary>
		internal static void StopInactiveCoroutines()
		{
			foreach (Coroutine c in s_Coroutines)
			{
				if (!c.m_Owner || !c.m_Owner.gameObject.activeInHierarchy)
					c.m_Done = true;
			}
		}

		static void Advance(Coroutine c)
		{
			while (!c.m_Done)
			{
				IEnumerator top = c.m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					c.m_Done = true;
					return;
				}
				if (!more)
				{
					c.m_Stack.Pop();
					if (c.m_Stack.Count == 0)
						c.m_Done = true;
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					c.m_Stack.Push(nested);
					continue;
				}
				c.m_Wait = top.Current;
				c.m_Frame = Time.frameCount;
				if (c.m_Wait is WaitForSeconds w)
					c.m_ResumeAt = s_Time + w.m_Seconds;
				return;
			}
		}

		internal static GameObject Template(string path, Func<GameObject> builder)
		{
			return new GameObject(Path.GetFileName(path), builder);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal int m_Frame;
		internal double m_ResumeAt;
		internal bool m_Done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame
	{
	}

	/// <summary>Text files from the Resources folder beside the game, prefabs from the host's builders, blank art named after its path.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Func<GameObject>> s_Prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			s_Prefabs[path] = build;
			s_Loaded.Remove(typeof(GameObject).Name + ":" + path);
		}

		public static T Load<T>(string path) where T : Object
		{
			string key = typeof(T).Name + ":" + path;
			if (s_Loaded.TryGetValue(key, out Object loaded))
				return (T)loaded;
			Object result;
			if (typeof(T) == typeof(TextAsset))
			{
				string file = FindFile(path);
				result = file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			}
			else if (typeof(T) == typeof(GameObject))
			{
				result = s_Prefabs.TryGetValue(path, out Func<GameObject> build) ? Engine.Template(path, build) : null;
			}
			else
			{
				// Any other type gives a fresh empty object named after the path, even when no
				// such asset exists, whereas Unity returns null for a path with nothing at it.
				result = (Object)Activator.CreateInstance(typeof(T), true);
				result.name = path;
			}
			if (result != null)
				s_Loaded[key] = result;
			return (T)result;
		}

		static string FindFile(string path)
		{
			string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			foreach (string extension in new[] { ".json", ".txt", ".bytes", "" })
			{
				if (File.Exists(basePath + extension))
					return basePath + extension;
			}
			return null;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset() { }

		public TextAsset(string text) { this.text = text; }

		public string text { get; private set; }
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
	}
}
