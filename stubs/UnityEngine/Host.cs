// Stand-in for the engine's player loop, the host side of the Unity stand-in: it keeps the open
// scene's objects, loads scenes through the builders the host registers, and advances time in
// frames (pending Starts, Updates, due Invokes and coroutines, LateUpdates, then a pending load).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public double due; public int frame; }
		class Call { public MonoBehaviour owner; public string method; public double due; }

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<string> sceneNames = new List<string> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Call> invokes = new List<Call> ();
		static readonly List<MonoBehaviour> startPending = new List<MonoBehaviour> ();
		static bool building;
		static string pendingLoad;
		internal static double now;

		/// <summary>The open scene's name; null before the first load.</summary>
		public static string Scene { get; private set; }
		/// <summary>The open scene's objects, in the order they were made.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }
		/// <summary>Every exception a script threw; the engine logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception> ();

		/// <summary>Registers the builder of a scene; the order of registration is the build index.</summary>
		public static void RegisterScene (string name, Action builder)
		{
			if (!builders.ContainsKey (name)) sceneNames.Add (name);
			builders [name] = builder;
		}

		/// <summary>Closes the open scene and clears time, saved values, input and errors.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ()) Object.Destroy (go);
			routines.Clear (); invokes.Clear (); startPending.Clear (); Errors.Clear ();
			Scene = pendingLoad = null;
			now = 0; Time.time = 0; Time.frameCount = 0;
			RenderSettings.ambientLight = default (Color);
			PlayerPrefs.DeleteAll ();
			Input.EndFrame ();
		}

		/// <summary>Lets the given span of seconds pass, a frame of frameTime seconds at a time.</summary>
		public static void Advance (float seconds, float frameTime = 1f / 60f)
		{
			for (int i = (int)Math.Ceiling (seconds / frameTime - 1e-4); i > 0; i--) Frame (frameTime);
		}

		static void Frame (float dt)
		{
			Time.deltaTime = dt;
			now += dt;
			Time.time = (float)now;
			Time.frameCount++;
			while (startPending.Count > 0) {
				MonoBehaviour[] starting = startPending.ToArray ();
				startPending.Clear ();
				foreach (MonoBehaviour mb in starting)
					if (Runs (mb) && !mb.started) { mb.started = true; Send (mb, "Start"); }
			}
			foreach (MonoBehaviour mb in Behaviours ()) if (mb.started && Runs (mb)) Send (mb, "Update");
			foreach (Call call in invokes.Where (c => c.due <= now + 1e-6).OrderBy (c => c.due).ToArray ()) {
				invokes.Remove (call);
				if (call.owner) Send (call.owner, call.method);
			}
			foreach (Routine r in routines.ToArray ())
				if (routines.Contains (r) && r.frame < Time.frameCount && r.due <= now + 1e-6) Step (r);
			foreach (MonoBehaviour mb in Behaviours ()) if (mb.started && Runs (mb)) Send (mb, "LateUpdate");
			Input.EndFrame ();
			if (pendingLoad != null) Load ();
		}

		internal static void RequestLoad (string name)
		{
			if (builders.ContainsKey (name)) pendingLoad = name;
			else Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
		}

		internal static void RequestLoad (int index) { RequestLoad (sceneNames [index]); }
		internal static int SceneIndex { get { return sceneNames.IndexOf (Scene); } }

		static void Load ()
		{
			string name = pendingLoad;
			pendingLoad = null;
			foreach (GameObject go in objects.ToArray ()) Object.Destroy (go);
			routines.Clear (); invokes.Clear (); startPending.Clear ();
			Scene = name;
			building = true;
			try { builders [name] (); } finally { building = false; }
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && go.activeSelf) ActivationChanged (go, true);
		}

		internal static IEnumerable<GameObject> ActiveObjects () { return objects.Where (go => go.activeInHierarchy).ToArray (); }

		static MonoBehaviour[] Behaviours () { return objects.SelectMany (go => go.components).OfType<MonoBehaviour> ().ToArray (); }

		static bool Runs (MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

		// Awake and OnEnable when an object and its active children come into the hierarchy, OnDisable
		// (and the end of their coroutines) when they leave it.
		internal static void ActivationChanged (GameObject go, bool active)
		{
			if (building) return;
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour> ()) {
				if (active && go.activeInHierarchy) Enable (mb);
				else if (!active && mb.awoken && mb.enabled) { Send (mb, "OnDisable"); StopRoutines (mb, null); }
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) ActivationChanged (child.gameObject, active);
		}

		internal static void Enable (MonoBehaviour mb)
		{
			if (building) return;
			if (!mb.awoken) { mb.awoken = true; Send (mb, "Awake"); }
			if (!Runs (mb)) return;
			Send (mb, "OnEnable");
			if (!mb.started) startPending.Add (mb);
		}

		internal static void DestroyObject (GameObject go)
		{
			if (!go) return;
			if (go.activeInHierarchy) ActivationChanged (go, false);
			foreach (Transform child in go.transform) DestroyObject (child.gameObject);
			foreach (Component c in go.components) Forget (c);
			go.destroyed = true;
			objects.Remove (go);
			if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
		}

		internal static void DestroyComponent (Component c)
		{
			if (c is MonoBehaviour mb && mb.awoken && mb.enabled && c.gameObject.activeInHierarchy) Send (mb, "OnDisable");
			c.gameObject.components.Remove (c);
			Forget (c);
		}

		static void Forget (Component c)
		{
			c.destroyed = true;
			routines.RemoveAll (r => r.owner == (object)c);
			invokes.RemoveAll (i => i.owner == (object)c);
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, string name, IEnumerator body)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var r = new Routine { owner = owner, name = name, body = body };
			routines.Add (r);
			Step (r);
			return new Coroutine ();
		}

		static void Step (Routine r)
		{
			bool more;
			try { more = r.body.MoveNext (); } catch (Exception e) { Report (e, r.owner, r.name ?? "coroutine"); more = false; }
			if (!more || !routines.Contains (r)) { routines.Remove (r); return; }
			r.frame = Time.frameCount;
			r.due = now + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		internal static void StopRoutines (MonoBehaviour owner, string name)
		{
			routines.RemoveAll (r => r.owner == (object)owner && (name == null || r.name == name));
		}

		internal static void AddInvoke (MonoBehaviour owner, string method, float delay)
		{
			invokes.Add (new Call { owner = owner, method = method, due = now + delay });
		}

		internal static void CancelInvoke (MonoBehaviour owner, string method)
		{
			invokes.RemoveAll (i => i.owner == (object)owner && i.method == method);
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();

		/// <summary>The instance method of that name and parameter count, private ones too, as the engine finds messages.</summary>
		internal static MethodInfo Method (Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (!methods.TryGetValue (key, out MethodInfo found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == parameters);
				methods [key] = found;
			}
			return found;
		}

		/// <summary>Calls a message on a behaviour if it has one; an exception is logged, as the engine does.</summary>
		internal static void Send (MonoBehaviour mb, string message, params object[] args)
		{
			MethodInfo m = Method (mb.GetType (), message, args.Length);
			if (m == null) return;
			ParameterInfo[] p = m.GetParameters ();
			try {
				m.Invoke (mb, args.Select ((a, i) => Convert.ChangeType (a, p [i].ParameterType)).ToArray ());
			} catch (TargetInvocationException e) {
				Report (e.InnerException, mb, message);
			}
		}

		static void Report (Exception e, MonoBehaviour owner, string where)
		{
			Errors.Add (e);
			Console.Error.WriteLine (e.GetType ().Name + " in " + owner.GetType ().Name + "." + where + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}
	}
}
