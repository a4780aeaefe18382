// Stand-in for iTween, the tween plug-in, which can't be had here: a small working replacement with
// the calls the scripts make. Each tween is a script on the object it moves: it waits its delay,
// carries its value to the target over its time (linearly; every easing is linear here), then
// sends its oncomplete message. A pingPong tween goes back and forth until stopped.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		spring,
		easeOutBounce,
		easeInOutBounce,
		easeInElastic
	}

	public enum LoopType
	{
		none,
		pingPong
	}

	string type;
	Hashtable args;
	double delay, time, elapsed;
	bool running;
	Vector3 from, to;

	// Keys ignore case; numbers may come as int, float or double.
	public static Hashtable Hash (params object[] pairs)
	{
		Hashtable args = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2)
			args [pairs [i]] = pairs [i + 1];
		return args;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "MoveTo", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "ScaleTo", args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, "RotateTo", args);
	}

	public static void RotateBy (GameObject target, Hashtable args)
	{
		Launch (target, "RotateBy", args);
	}

	public static void Stop (GameObject target, string type)
	{
		foreach (iTween tween in target.components.OfType<iTween> ().Where (t => t.type == type))
			tween.End ();
	}

	static void Launch (GameObject target, string type, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.type = type;
		tween.args = args;
		tween.delay = Number (args, "delay", 0f);
		tween.time = Number (args, "time", 1f);
	}

	static float Number (Hashtable args, string key, float fallback)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : fallback;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay - 1e-4)
			return;
		if (!running) {
			running = true;
			Begin ();
		}
		double done = time <= 0 ? 1 : (elapsed - delay) / time;
		if (done < 1 - 1e-4) {
			float t = (float)done;
			Apply (new Vector3 (from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t));
			return;
		}
		Apply (to);
		if (LoopType.pingPong.Equals (args ["looptype"])) {
			Vector3 back = from;
			from = to;
			to = back;
			delay = elapsed;
			return;
		}
		End ();
		if (args ["oncomplete"] != null)
			((args ["oncompletetarget"] as GameObject) ?? gameObject).SendMessage ((string)args ["oncomplete"]);
	}

	// The start is taken when the delay ends; "speed" stands in for the time where it is given.
	void Begin ()
	{
		switch (type) {
		case "MoveTo":
			from = transform.position;
			to = new Vector3 (Number (args, "x", from.x), Number (args, "y", from.y), Number (args, "z", from.z));
			break;
		case "ScaleTo":
			from = transform.localScale;
			to = (Vector3)args ["scale"];
			break;
		case "RotateTo":
			from = transform.eulerAngles;
			to = (Vector3)args ["rotation"];
			break;
		default:
			from = transform.eulerAngles;
			to = from + new Vector3 (Number (args, "x", 0f), Number (args, "y", 0f), Number (args, "z", 0f));
			break;
		}
		if (args.ContainsKey ("speed")) {
			Vector3 way = to - from;
			time = Math.Sqrt (way.x * way.x + way.y * way.y + way.z * way.z) / Number (args, "speed", 1f);
		}
	}

	void Apply (Vector3 value)
	{
		if (type == "MoveTo")
			transform.position = value;
		else if (type == "ScaleTo")
			transform.localScale = value;
		else
			transform.eulerAngles = value;
	}

	void End ()
	{
		enabled = false;
		Destroy (this);
	}
}
