// Stand-in for iTween, a Unity asset that no registry serves. It holds only Hash and MoveTo with
// the keys that Controller passes ("position", "time", "easetype"), and moves the object frame by
// frame in the Unity stand-in.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInOutSine }

	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;
	EaseType easeType;
	bool running;

	/// <summary>
	/// Pairs the arguments into a table: a key, then its value.
	/// </summary>
	public static Hashtable Hash(params object[] args){
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2){
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Moves target from where it stands to "position" over "time" seconds (a float or an int)
	/// with the "easetype" easing, ending exactly on it. A new MoveTo replaces the one running on
	/// the same object.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args){
		var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = (Vector3) args["position"];
		tween.duration = Convert.ToSingle(args["time"]);
		tween.easeType = args["easetype"] is EaseType easeType ? easeType : EaseType.linear;
		tween.elapsed = 0;
		tween.running = true;
	}

	void Update(){
		if (!running){
			return;
		}
		elapsed += Engine.deltaTime;
		if (elapsed >= duration){
			transform.position = to;
			running = false;
			return;
		}
		float t = elapsed / duration;
		if (easeType == EaseType.easeInOutSine){
			t = (float) (-0.5 * (Math.Cos(Math.PI * t) - 1));
		}
		transform.position = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
	}
}
