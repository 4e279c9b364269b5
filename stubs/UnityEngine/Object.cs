// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): a plain version that stores what the scripts set and,
// through Host, calls their messages, coroutines and Invokes the way the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		// A destroyed object compares equal to null and converts to false, as in the engine.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return (a ? (object)a : null) == (b ? (object)b : null); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object other && this == other; }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// In this stub only a plain Object is marked destroyed at once, while Unity delays
		/// destruction until after the current Update loop; a Transform is skipped silently here,
		/// where Unity logs an error instead.
		/// </summary>
		public static void Destroy (Object o)
		{
			// A transform goes only with its object.
			if (o is GameObject go) Host.DestroyObject (go);
			else if (o is Component c) { if (c && !(c is Transform)) Host.DestroyComponent (c); }
			else if (o) o.destroyed = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Host.ActiveObjects ().SelectMany (go => go.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool _active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (_active == value) return;
			bool was = activeInHierarchy;
			_active = value;
			if (was != activeInHierarchy) Host.ActivationChanged (this, value);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (need.type) == null) AddComponent (need.type);
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour mb && activeInHierarchy) Host.Enable (mb);
			return c;
		}

		public Component GetComponent (Type type) { return components.FirstOrDefault (type.IsInstanceOfType); }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public T GetComponentInChildren<T> ()
		{
			if (!activeInHierarchy) return default (T);
			foreach (T found in GetComponents<T> ()) return found;
			foreach (Transform child in transform) {
				T found = child.gameObject.GetComponentInChildren<T> ();
				if (found != null) return found;
			}
			return default (T);
		}

		/// <summary>
		/// Matches the whole name only, unlike Unity, which also accepts a path with slashes.
		/// </summary>
		public static GameObject Find (string name) { return Host.ActiveObjects ().FirstOrDefault (go => go.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) {
					if (value) Host.Enable (mb);
					else Host.Send (mb, "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartRoutine (this, null, routine); }

		public Coroutine StartCoroutine (string methodName)
		{
			return Host.StartRoutine (this, methodName, (IEnumerator)Host.Method (GetType (), methodName, 0).Invoke (this, null));
		}

		public void StopCoroutine (string methodName) { Host.StopRoutines (this, methodName); }
		public void Invoke (string methodName, float time) { Host.AddInvoke (this, methodName, time); }
		public void CancelInvoke (string methodName) { Host.CancelInvoke (this, methodName); }
		public static void print (object message) { Debug.Log (message); }
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForFixedUpdate { }

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// The world position here ignores the parents' localScale, which Unity applies.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public void SetParent (Transform newParent)
		{
			Vector3 keep = position;
			Quaternion turn = rotation;
			bool was = gameObject.activeInHierarchy;
			parent?.children.Remove (this);
			parent = newParent;
			newParent?.children.Add (this);
			position = keep;
			rotation = turn;
			if (was != gameObject.activeInHierarchy) Host.ActivationChanged (gameObject, !was);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		/// <summary>
		/// Searches direct children by exact name only, where Unity also follows a slash-separated
		/// path.
		/// </summary>
		public Transform Find (string name) { return children.FirstOrDefault (t => t.name == name); }
		public Transform FindChild (string name) { return Find (name); }
		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position); }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
	}

	/// <summary>
	/// A separate component in this stub, while in Unity RectTransform derives from Transform and
	/// takes its place.
	/// </summary>
	public class RectTransform : Component
	{
		public Vector2 pivot = new Vector2 (0.5f, 0.5f);
		public Vector2 anchoredPosition;
	}
}
