// Stand-in for the iTween tweening library, written from its callers in src/: one iTween
// component per running tween on the tweened object (so GetComponent<iTween>() finds it and
// Destroy stops it), driven by the engine's Update. Keys of Hash are matched case-insensitively.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack, easeOutBack, easeInOutBack, easeOutBounce, easeOutElastic, easeOutExpo, easeInOutSine }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Scale, Move, Value }
	enum Mode { To, From, Add }

	Kind kind;
	Mode mode;
	Hashtable args;
	float time, delay, elapsed;
	EaseType ease;
	LoopType loop;
	bool ready, reverse;
	Vector3 from, to;
	/// <summary>The tween's "name" argument.</summary>
	public string tweenName;

	public static Hashtable Hash (params object[] args)
	{
		var table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		// An odd trailing argument is dropped silently here, while iTween logs an error and
		// returns null for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2) table [args [i]] = args [i + 1];
		return table;
	}

	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Scale, Mode.To); }
	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Move, Mode.To); }
	public static void MoveFrom (GameObject target, Hashtable args) { Launch (target, args, Kind.Move, Mode.From); }
	public static void MoveAdd (GameObject target, Hashtable args) { Launch (target, args, Kind.Move, Mode.Add); }
	public static void ValueTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Value, Mode.To); }

	public static void Stop (GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween> ()) Destroy (tween);
	}

	static void Launch (GameObject target, Hashtable args, Kind kind, Mode mode)
	{
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.mode = mode;
		t.args = args;
		// Only time sets the length; iTween also accepts a speed argument, which this stub
		// ignores.
		t.time = Number (args, "time", 1);
		t.delay = Number (args, "delay", 0);
		// Without an easetype the tween runs linear here, while iTween's default ease is
		// easeOutExpo.
		t.ease = args ["easetype"] is EaseType e ? e : EaseType.linear;
		t.loop = args ["looptype"] is LoopType l ? l : LoopType.none;
		t.tweenName = args ["name"] as string;
		if (mode == Mode.From) {
			t.to = t.Current ();
			t.from = t.Goal (t.to);
			t.Apply (t.from);
			t.ready = true;
		}
	}

	static float Number (Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	bool Local { get { return args ["islocal"] is bool b && b; } }

	Vector3 Current ()
	{
		if (kind == Kind.Value) return new Vector3 (Number (args, "from", 0), 0, 0);
		if (kind == Kind.Scale) return transform.localScale;
		return Local ? transform.localPosition : transform.position;
	}

	// Where the tween ends from a given start: the whole vector, or only the axes named.
	Vector3 Goal (Vector3 start)
	{
		if (kind == Kind.Value) return new Vector3 (Number (args, "to", 0), 0, 0);
		object whole = args [kind == Kind.Scale ? "scale" : "position"];
		if (whole is Vector3 v) return v;
		float add = mode == Mode.Add ? 1 : 0;
		return new Vector3 (Number (args, "x", start.x * (1 - add)) + start.x * add,
			Number (args, "y", start.y * (1 - add)) + start.y * add,
			Number (args, "z", start.z * (1 - add)) + start.z * add);
	}

	void Apply (Vector3 value)
	{
		if (kind == Kind.Scale) transform.localScale = value;
		else if (kind == Kind.Value) Call ("onupdate", value.x);
		else if (Local) transform.localPosition = value;
		else transform.position = value;
	}

	// Calls the named method on every script of the target object, converting the argument to
	// the method's parameter type.
	void Call (string key, params object[] value)
	{
		if (!(args [key] is string method)) return;
		GameObject target = args [key + "target"] as GameObject ?? gameObject;
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour> ()) Host.Send (script, method, value);
	}

	void Update ()
	{
		if (delay > 0 && (delay -= Time.deltaTime) > 0) return;
		if (!ready) {
			from = Current ();
			to = Goal (from);
			ready = true;
		}
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min (elapsed / time, 1f) : 1f;
		Apply (Vector3.LerpUnclamped (reverse ? to : from, reverse ? from : to, Ease (ease, t)));
		if (t < 1) return;
		if (loop == LoopType.none) {
			Destroy (this);
			// No oncompleteparams value is passed here, unlike iTween, which hands it to the
			// method.
			Call ("oncomplete");
		} else {
			elapsed = 0;
			reverse ^= loop == LoopType.pingPong;
		}
	}

	static float Ease (EaseType type, float t)
	{
		const float s = 1.70158f, s2 = s * 1.525f;
		switch (type) {
		case EaseType.easeInBack:
			return t * t * ((s + 1) * t - s);
		case EaseType.easeOutBack:
			return 1 + (t - 1) * (t - 1) * ((s + 1) * (t - 1) + s);
		case EaseType.easeInOutBack:
			return t < 0.5f ? 2 * t * 2 * t * ((s2 + 1) * 2 * t - s2) / 2 : ((2 * t - 2) * (2 * t - 2) * ((s2 + 1) * (2 * t - 2) + s2) + 2) / 2;
		case EaseType.easeOutBounce:
			if (t < 1 / 2.75f) return 7.5625f * t * t;
			if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		case EaseType.easeOutElastic:
			return t <= 0 || t >= 1 ? t : MathF.Pow (2, -10 * t) * MathF.Sin ((t - 0.075f) * 2 * MathF.PI / 0.3f) + 1;
		case EaseType.easeOutExpo:
			return t >= 1 ? 1 : 1 - MathF.Pow (2, -10 * t);
		case EaseType.easeInOutSine:
			return (1 - MathF.Cos (MathF.PI * t)) / 2;
		default:
			return t;
		}
	}
}
