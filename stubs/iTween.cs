// Stand-in for iTween: tweens that move, scale, rotate (z) and punch an object over game time with
// linear easing, landing exactly on their end values. A tween lives on its object as a component,
// sends its oncomplete to oncompletetarget (the moved object by default) and is replaced by a new
// tween of the same kind on that object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeOutQuad, easeInCirc, easeOutElastic, easeInElastic, easeOutBounce }

	public enum LoopType { none, loop, pingPong }

	string kind;
	Dictionary<string, object> args;
	bool paused, running;
	float wait, elapsed, duration;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, "punch", args); }

	public static void Pause(GameObject target) { foreach (iTween t in Tweens(target)) t.paused = true; }

	public static void Resume(GameObject target) { foreach (iTween t in Tweens(target)) t.paused = false; }

	static List<iTween> Tweens(GameObject target)
	{
		List<iTween> found = new List<iTween>();
		foreach (Component c in target.components)
		{
			if (c is iTween t) found.Add(t);
		}
		return found;
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in Tweens(target))
		{
			if (old.kind == kind) Player.Remove(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args) tween.args[(string)e.Key] = e.Value;
		tween.wait = tween.Number("delay", 0f);
	}

	// Keys are read in any case; whole numbers count as floats.
	float Number(string key, float otherwise)
	{
		return args.TryGetValue(key, out object value) ? Convert.ToSingle(value) : otherwise;
	}

	Vector3 Target(Vector3 current)
	{
		if (args.TryGetValue("position", out object position)) return (Vector3)position;
		return new Vector3(Number("x", current.x), Number("y", current.y), Number("z", current.z));
	}

	bool Local { get { return args.TryGetValue("islocal", out object local) && (bool)local; } }

	Vector3 Current
	{
		get
		{
			if (kind == "scale") return transform.localScale;
			if (kind == "rotate") return transform.localEulerAngles;
			return kind == "move" && !Local ? transform.position : transform.localPosition;
		}
	}

	void Begin()
	{
		from = Current;
		to = kind == "punch" ? new Vector3(Number("x", 0f), Number("y", 0f), Number("z", 0f)) : Target(from);
		Vector3 d = to - from;
		float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		duration = args.ContainsKey("time") || !args.ContainsKey("speed") ? Number("time", 1f) : distance / Number("speed", 1f);
	}

	void Apply(float p)
	{
		if (kind == "punch")
		{
			// A punch is one half sine out and back, not iTween's decaying shake.
			transform.localPosition = from + to * (p < 1f ? (float)Math.Sin(Math.PI * p) : 0f);
			return;
		}
		Vector3 v = p < 1f ? from + (to - from) * p : to;
		if (kind == "scale") transform.localScale = v;
		else if (kind == "rotate") transform.localEulerAngles = v;
		else if (Local) transform.localPosition = v;
		else transform.position = v;
	}

	void Update()
	{
		if (paused) return;
		if (!running)
		{
			wait -= Time.deltaTime;
			if (wait > 0.0001f) return;
			running = true;
			Begin();
		}
		elapsed += Time.deltaTime;
		float p = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
		Apply(p);
		if (p < 1f) return;
		object loop;
		args.TryGetValue("looptype", out loop);
		if (loop is LoopType type && type != LoopType.none)
		{
			elapsed = 0f;
			if (type == LoopType.pingPong) (from, to) = (to, from);
			return;
		}
		Player.Remove(this);
		string message = args.TryGetValue("oncomplete", out object name) ? (string)name : null;
		GameObject receiver = args.TryGetValue("oncompletetarget", out object target) ? (GameObject)target : gameObject;
		// oncompleteparams is never read, so the message carries no argument, where iTween passes
		// it.
		if (!string.IsNullOrEmpty(message) && receiver != null) receiver.SendMessage(message);
	}
}
