// Stand-in for the Unity engine's value types and static services (vectors, quaternions, colours,
// Mathf, Time, Debug, PlayerPrefs kept in memory, Input pressed by the host, Application and
// SceneManager loads, inspector attributes).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		/// <summary>
		/// Prints every digit, whereas Unity rounds the components to a fixed number of decimals.
		/// </summary>
		public override string ToString () { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode () { return (x, y, z).GetHashCode (); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return LerpUnclamped (a, b, Mathf.Clamp01 (t)); }
		public static Vector3 LerpUnclamped (Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion Axis (float degrees, float ax, float ay, float az)
		{
			float h = degrees * MathF.PI / 360f, s = MathF.Sin (h);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (h));
		}

		// The engine turns about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) { return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1); }

		public Vector3 eulerAngles {
			get {
				Vector3 f = this * new Vector3 (0, 0, 1), u = this * Vector3.up;
				float pitch = MathF.Asin (Math.Clamp (-f.y, -1f, 1f)), yaw = MathF.Atan2 (f.x, f.z);
				Vector3 r = Inverse (Euler (pitch * 180 / MathF.PI, yaw * 180 / MathF.PI, 0)) * u;
				return new Vector3 (Wrap (pitch), Wrap (yaw), Wrap (MathF.Atan2 (-r.x, r.y)));
			}
		}

		static float Wrap (float radians) { return (radians * 180 / MathF.PI + 360) % 360; }

		public static Quaternion LookRotation (Vector3 forward)
		{
			float yaw = MathF.Atan2 (forward.x, forward.z), flat = MathF.Sqrt (forward.x * forward.x + forward.z * forward.z);
			return Euler (-MathF.Atan2 (forward.y, flat) * 180 / MathF.PI, yaw * 180 / MathF.PI, 0);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Clamp01 (float value) { return Math.Clamp (value, 0f, 1f); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
		public static float Floor (float f) { return MathF.Floor (f); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
		public static void LogError (object message) { Console.Error.WriteLine ("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString (string key, string defaultValue = "") { return values.TryGetValue (key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	/// <summary>No device here: the host presses buttons and the mouse for the next frame.</summary>
	public static class Input
	{
		static readonly HashSet<string> buttons = new HashSet<string> ();
		/// <summary>
		/// Each holds a single button, so of two presses in one frame only the last counts, while
		/// Unity reports every button that was pressed.
		/// </summary>
		static int mouseDown = -1, mouseUp = -1;
		public static Vector3 mousePosition;

		/// <summary>
		/// Any name is accepted here, while Unity throws an ArgumentException for a button that is
		/// not set up in its input settings.
		/// </summary>
		public static bool GetButtonDown (string buttonName) { return buttons.Contains (buttonName); }
		public static bool GetMouseButtonDown (int button) { return mouseDown == button; }
		public static bool GetMouseButtonUp (int button) { return mouseUp == button; }

		public static void PressButton (string buttonName) { buttons.Add (buttonName); }

		public static void PressMouse (int button, bool down, Vector3 position)
		{
			mousePosition = position;
			if (down) mouseDown = button; else mouseUp = button;
		}

		internal static void EndFrame () { buttons.Clear (); mouseDown = mouseUp = -1; }
	}

	public static class Application
	{
		public static void LoadLevel (string name) { Host.RequestLoad (name); }
		public static void LoadLevel (int index) { Host.RequestLoad (index); }
		public static int loadedLevel { get { return Host.SceneIndex; } }
		public static string loadedLevelName { get { return Host.Scene; } }
	}

	/// <summary>
	/// The header text is dropped in this stub; Unity keeps it in the attribute's header field.
	/// </summary>
	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent (Type type) { this.type = type; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene (string sceneName) { Host.RequestLoad (sceneName); }
		public static Scene GetActiveScene () { return new Scene { name = Host.Scene }; }
		/// <summary>
		/// The index is ignored and the active scene is returned, unlike Unity, which returns the
		/// loaded scene at that index and throws when the index is out of range.
		/// </summary>
		public static Scene GetSceneAt (int index) { return GetActiveScene (); }
	}
}
