// Stand-in for the Unity engine's value types and services: vectors, Rect, Ray, Mathf, Time, Screen, Input, Application, Debug, Camera, Collider, ParticleSystem.
using System;
using System.IO;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
	}

	public enum RuntimePlatform
	{
		LinuxPlayer = 13,
		Android = 11,
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception,
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public override string ToString() { return string.Format("({0:0.00}, {1:0.00})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		/// <summary>The inverse of Scale; a zero scale gives zero on that axis.</summary>
		internal static Vector3 Unscale(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		/// <summary>
		/// The direction is kept exactly as given here, unlike Unity, which normalizes it; hit
		/// distances therefore come out in multiples of the direction's length.
		/// </summary>
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }

		public static float Min(float a, float b) { return Math.Min(a, b); }
	}

	/// <summary>
	/// deltaTime is a constant 1/60 here, where Unity gives the measured length of the last frame,
	/// so every frame count in the tests stands for a fixed stretch of time.
	/// </summary>
	public static class Time
	{
		/// <summary>The frame step of the host's frame loop.</summary>
		public const float deltaTime = 1f / 60f;

		public const float fixedDeltaTime = 0.02f;

		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;

		public static int height { get; private set; } = 1080;

		/// <summary>
		/// The fullscreen argument is ignored here, unlike Unity, which switches the window to or
		/// from fullscreen.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	/// <summary>The host puts the pointer and keys here; a tap or key lasts one frame.</summary>
	public static class Input
	{
		static bool s_MouseUp, s_MouseUpNext, s_Escape, s_EscapeNext;

		public static Vector3 mousePosition { get; set; }

		/// <summary>
		/// Only the left button (0) can report a release in this stub; Unity also reports buttons 1
		/// and 2.
		/// </summary>
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_MouseUp; }

		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && s_Escape; }

		/// <summary>A touch lifted at this screen point in the next frame.</summary>
		public static void Tap(Vector3 screenPosition)
		{
			mousePosition = screenPosition;
			s_MouseUpNext = true;
		}

		/// <summary>A key pressed in the next frame.</summary>
		public static void PressKey(KeyCode key) { s_EscapeNext = key == KeyCode.Escape; }

		internal static void EndFrame()
		{
			s_MouseUp = s_MouseUpNext;
			s_Escape = s_EscapeNext;
			s_MouseUpNext = s_EscapeNext = false;
		}

		internal static void Clear() { s_MouseUp = s_MouseUpNext = s_Escape = s_EscapeNext = false; }
	}

	/// <summary>Settings come from the environment: GAME_PLATFORM (a RuntimePlatform name) and GAME_DATA_PATH.</summary>
	public static class Application
	{
		public static event Action<string, string, LogType> logMessageReceived;

		public static RuntimePlatform platform
		{
			get
			{
				RuntimePlatform p;
				return Enum.TryParse(Environment.GetEnvironmentVariable("GAME_PLATFORM"), out p) ? p : RuntimePlatform.LinuxPlayer;
			}
		}

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				return string.IsNullOrEmpty(path)
					? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "dance-contest")
					: path;
			}
		}

		internal static void Log(string message, LogType type)
		{
			Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
			// Listeners get an empty stack trace here, where Unity passes the trace of the logged
			// message.
			if (logMessageReceived != null)
				logMessageReceived(message, "", type);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Log(message + "", LogType.Log); }

		public static void LogError(object message) { Application.Log(message + "", LogType.Error); }

		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }

		public static void LogException(Exception exception) { Application.Log(exception.ToString(), LogType.Exception); }
	}

	/// <summary>An orthographic camera looking along +z: orthographicSize world units from the middle of the screen to its top.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public float depth { get; set; }

		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 pos)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (pos.x - Screen.width / 2f) * UnitsPerPixel, c.y + (pos.y - Screen.height / 2f) * UnitsPerPixel, c.z + pos.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 pos)
		{
			Vector3 c = transform.position;
			return new Vector3((pos.x - c.x) / UnitsPerPixel + Screen.width / 2f, (pos.y - c.y) / UnitsPerPixel + Screen.height / 2f, pos.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 pos)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0)), new Vector3(0, 0, 1));
		}
	}

	/// <summary>A box: center and size in local units, scaled and moved with its transform.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// The box follows only the transform's position and lossyScale, not its rotation, unlike
		/// Unity's box collider. Unity's Collider also has no center or size of its own; those
		/// belong to BoxCollider.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 c = transform.position + Vector3.Scale(transform.lossyScale, center);
			Vector3 half = Vector3.Scale(transform.lossyScale, size) * 0.5f;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { c.x - Math.Abs(half.x), c.y - Math.Abs(half.y), c.z - Math.Abs(half.z) };
			float[] max = { c.x + Math.Abs(half.x), c.y + Math.Abs(half.y), c.z + Math.Abs(half.z) };
			float near = 0, far = maxDistance;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < min[i] || o[i] > max[i])
						return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
					return false;
			}
			hitInfo.distance = near;
			hitInfo.collider = this;
			return true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}
}
