// A small working replacement for the iTween tweening library, written from the calls in src/:
// MoveTo, MoveBy and RotateBy tween a transform over the engine stand-in's frames.
using System;
using System.Collections;
using UnityEngine;

// One running tween a kind (move or rotate), living on its target as a component, so it advances
// only while that object is active.
public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeOutBack }

	string method;
	Hashtable args;
	bool running, begun;
	float elapsed, time, delay;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args){
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}
	public static void MoveTo(GameObject target, Hashtable args){
		Launch(target, "MoveTo", args);
	}
	public static void MoveBy(GameObject target, Hashtable args){
		Launch(target, "MoveBy", args);
	}
	// Amounts are whole turns: 0.2 is 72 degrees.
	public static void RotateBy(GameObject target, Hashtable args){
		Launch(target, "RotateBy", args);
	}

	// A call that asks for the same as the running tween of its kind is dropped; a different one
	// replaces it.
	static void Launch(GameObject target, string method, Hashtable args){
		bool rotate = method == "RotateBy";
		iTween tween = Array.Find(target.GetComponents<iTween>(), t => (t.method == "RotateBy") == rotate);
		if (tween == null) {
			tween = target.AddComponent<iTween>();
		} else if (tween.running && tween.method == method && Same(tween.args, args)) {
			return;
		}
		tween.method = method;
		tween.args = args;
		tween.running = true;
		tween.begun = false;
		tween.elapsed = 0;
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
	}

	void Update(){
		if (!running) {
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed < delay) {
			return;
		}
		if (!begun) {
			begun = true;
			from = method == "RotateBy" ? gameObject.transform.localEulerAngles : gameObject.transform.localPosition;
			to = method == "MoveTo"
				? new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z))
				: By(method == "RotateBy" ? 360 : 1);
		}
		float t = time > 0 ? (elapsed - delay) / time : 1;
		if (t >= 1) {
			// The end is set exactly, so callers may compare it with ==.
			running = false;
			Set(to);
			return;
		}
		float e = Ease(t);
		Set(new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e));
	}

	Vector3 By(float unit){
		return new Vector3(from.x + Number(args, "x", 0) * unit, from.y + Number(args, "y", 0) * unit, from.z + Number(args, "z", 0) * unit);
	}

	void Set(Vector3 value){
		if (method == "RotateBy") {
			gameObject.transform.localEulerAngles = value;
		} else {
			gameObject.transform.localPosition = value;
		}
	}

	// easeOutBack swings past the end and settles back on it.
	float Ease(float t){
		if (args["easetype"] is EaseType ease && ease == EaseType.easeOutBack) {
			const float s = 1.70158f;
			t -= 1;
			return t * t * ((s + 1) * t + s) + 1;
		}
		return t;
	}

	// Values come as int, float or double.
	static float Number(Hashtable args, string key, float fallback){
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static bool Same(Hashtable a, Hashtable b){
		if (a.Count != b.Count) {
			return false;
		}
		foreach (DictionaryEntry entry in a) {
			if (!b.ContainsKey(entry.Key) || !Equals(entry.Value, b[entry.Key])) {
				return false;
			}
		}
		return true;
	}
}
