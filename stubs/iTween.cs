// Stand-in for iTween, which can't be had here: MoveTo, RotateBy and ColorTo are components that move their value linearly over scaled time and end exactly on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	string kind;
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for(int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		Begin(target, "move", target.transform.position, position, time);
	}

	public static void RotateBy(GameObject target, Vector3 amount, float time) {
		Vector3 angles = target.transform.rotation.eulerAngles;
		Begin(target, "rotate", angles, angles + amount * 360, time);
	}

	public static void ColorTo(GameObject target, Hashtable args) {
		Vector3 alpha = new Vector3(Convert.ToSingle(args["a"]), 0, 0);
		Begin(target, "color", new Vector3(target.renderer.color.a, 0, 0), alpha, Convert.ToSingle(args["time"]));
	}

	// a tween like one that runs on the object is dropped; one of its kind to another target replaces it
	static void Begin(GameObject target, string kind, Vector3 from, Vector3 to, float time) {
		foreach(Component c in target.components.ToArray()) {
			iTween running = c as iTween;
			if(running != null && running.kind == kind) {
				if(running.to.Equals(to)) return;
				Destroy(running);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.time = time;
	}

	void Update() {
		elapsed += Time.deltaTime;
		if(elapsed >= time) {
			Apply(to);
			Destroy(this);
		} else {
			Apply(from + (to - from) * (elapsed / time));
		}
	}

	void Apply(Vector3 value) {
		if(kind == "move") transform.position = value;
		if(kind == "rotate") transform.rotation.eulerAngles = value;
		if(kind == "color") gameObject.renderer.color.a = value.x;
	}
}
