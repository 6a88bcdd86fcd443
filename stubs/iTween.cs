// Stand-in for the iTween tween library (not iTween itself): ScaleTo, MoveTo and RotateBy tween a
// GameObject over the frames that the engine stand-in runs, with linear easing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutBack
	}

	public enum LoopType
	{
		none,
		pingPong
	}

	string kind;
	Hashtable args;
	Vector3 from, to;
	float waited, progress;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "position", args);
	}

	/// <summary>"x", "y" and "z" are full turns.</summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, "rotation", args);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Get(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Value
	{
		get => kind == "scale" ? transform.localScale : kind == "position" ? transform.position : transform.eulerAngles;
		set
		{
			if (kind == "scale")
				transform.localScale = value;
			else if (kind == "position")
				transform.position = value;
			else
				transform.eulerAngles = value;
		}
	}

	void Update()
	{
		waited += Time.deltaTime;
		if (waited < Get("delay", 0))
			return;
		if (!running)
		{
			running = true;
			from = Value;
			to = kind == "rotation"
				? new Vector3(from.x + 360 * Get("x", 0), from.y + 360 * Get("y", 0), from.z + 360 * Get("z", 0))
				: new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z));
		}
		progress = Math.Min(1, progress + Time.deltaTime / Get("time", 1));
		Value = new Vector3(from.x + (to.x - from.x) * progress, from.y + (to.y - from.y) * progress, from.z + (to.z - from.z) * progress);
		if (progress < 1)
			return;
		if (args["looptype"]?.ToString() == nameof(LoopType.pingPong))
		{
			(from, to) = (to, from);
			progress = 0;
		}
		else
		{
			// A finished tween stays on its object as a disabled component and runs no oncomplete
			// callback, whereas iTween destroys its component and calls any oncomplete that was
			// given.
			enabled = false;
		}
	}
}
