// Stand-in for the iTween tween library, which can't be had here; written from the game's own calls.
// MoveTo moves an object's x and ValueTo sends a value from "from" to "to", both linear and frame by
// frame in the player loop; each ends by sending "onComplete" to "onCompleteTarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool move;
	float from;
	float to;
	float time;
	int frames;

	/// <summary>A Hashtable of the key and value pairs given in turn.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves the target's x to "x" at "speed" units a second, or over "time" seconds.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		float from = target.transform.position.x;
		float to = Convert.ToSingle(args["x"]);
		float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : Math.Abs(to - from) / Convert.ToSingle(args["speed"]);
		Launch(target, args, true, from, to, time);
	}

	/// <summary>Goes from "from" to "to" over "time" seconds, sending "onupdate" with the value to
	/// "onupdatetarget" each frame.</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		Launch(target, args, false, Convert.ToSingle(args["from"]), Convert.ToSingle(args["to"]), Convert.ToSingle(args["time"]));
	}

	static void Launch(GameObject target, Hashtable args, bool move, float from, float to, float time)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.move = move;
		tween.from = from;
		tween.to = to;
		tween.time = time;
	}

	public void Update()
	{
		frames++;
		double elapsed = frames * (double)Player.frameTime;
		double done = elapsed >= time - 1e-6 ? 1 : elapsed / time;
		float value = (float)(from + (to - from) * done);
		if (move)
			transform.position = new Vector3(value, transform.position.y, transform.position.z);
		else if (args["onupdate"] is string update)
			((GameObject)(args["onupdatetarget"] ?? gameObject)).SendMessage(update, value);
		if (done < 1)
			return;
		Destroy(this);
		if (args["oncomplete"] is string complete)
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage(complete);
	}
}
