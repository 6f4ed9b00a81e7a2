// Stand-in for iTween, a tween library that no package registry serves: MoveTo moves the object to
// the given "y" over the given "time" in seconds, in a straight line, on the frame loop. The ease
// and loop types are taken and not used.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeOutBack, easeInBack }
	public enum LoopType { none }

	float fromY, toY, time, elapsed;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.fromY = target.transform.position.y;
		tween.toY = (float)args ["y"];
		tween.time = (float)args ["time"];
	}

	void Update () {
		elapsed = Math.Min (elapsed + Time.deltaTime, time);
		Vector3 p = transform.position;
		p.y = elapsed >= time ? toY : fromY + (toY - fromY) * elapsed / time;
		transform.position = p;
		if (elapsed >= time)
			enabled = false;
	}
}
