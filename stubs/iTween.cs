// Stand-in for the iTween tweening plug-in: MoveTo/MoveFrom/RotateTo/RotateBy tween the object linearly over "time" in its Update, then send "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	bool rotate, by, started, done;
	Hashtable args;
	float time, elapsed, lastT;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false, false); }

	// The object jumps to the given position at once and tweens back to where it was.
	public static void MoveFrom(GameObject target, Hashtable args) {
		Vector3 now = target.transform.position;
		target.transform.position = Goal(args, "position", now);
		Hashtable a = (Hashtable)args.Clone();
		a.Remove("x"); a.Remove("y");
		a["position"] = now;
		Launch(target, a, false, false);
	}

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, true, false); }

	// amount is in whole turns about each axis, turned in the object's own space.
	public static void RotateBy(GameObject target, Vector3 amount, float time) {
		Launch(target, Hash("amount", amount, "time", time), true, true);
	}

	static void Launch(GameObject target, Hashtable args, bool rotate, bool by) {
		// A new tween of the same kind ends the running one, as the plug-in's conflict check does.
		foreach (iTween old in target.GetComponents<iTween>()) {
			if (!old.done && old.rotate == rotate) { old.done = true; Destroy(old); }
		}
		iTween t = target.AddComponent<iTween>();
		t.args = args; t.rotate = rotate; t.by = by;
		t.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
	}

	// The goal from a Vector3 under key, then single "x"/"y" values over it.
	static Vector3 Goal(Hashtable args, string key, Vector3 v) {
		object o = args[key];
		if (o is Vector3) v = (Vector3)o;
		if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]);
		return v;
	}

	static float Shortest(float a, float b) { return a + ((b - a) % 360f + 540f) % 360f - 180f; }

	void Begin() {
		started = true;
		if (by) { to = (Vector3)args["amount"] * 360f; return; }
		if (rotate) {
			from = transform.eulerAngles;
			Vector3 g = Goal(args, "rotation", from);
			to = new Vector3(Shortest(from.x, g.x), Shortest(from.y, g.y), Shortest(from.z, g.z));
		} else {
			from = transform.position;
			to = Goal(args, "position", from);
		}
	}

	void Update() {
		if (done) return;
		elapsed += Time.deltaTime;
		if (!started) Begin();
		float t = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
		if (by) transform.Rotate(to * (t - lastT));
		else {
			Vector3 v = from + (to - from) * t;
			if (rotate) transform.eulerAngles = v;
			else transform.position = v;
		}
		lastT = t;
		if (t < 1f) return;
		done = true;
		string message = args["oncomplete"] as string;
		if (message != null) gameObject.SendMessage(message);
		Destroy(this);
	}
}
