// Replacement for the iTween tweening plug-in: a small working stand-in. MoveTo really moves the
// object, at an even pace, after its delay; the ease type is not modelled.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float? x, y, z;
	bool islocal;
	float time, delay, elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves to the given "x", "y" and "z", keeping the others; "islocal" moves localPosition.
	/// A new move replaces one still running on the object.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Stop(target);
		iTween tween = target.AddComponent<iTween>();
		tween.x = Number(args, "x");
		tween.y = Number(args, "y");
		tween.z = Number(args, "z");
		tween.islocal = args["islocal"] is bool local && local;
		tween.time = Number(args, "time") ?? 1f;
		tween.delay = Number(args, "delay") ?? 0f;
	}

	/// <summary>A punch ends where it began, and the stand-in keeps no scale.</summary>
	public static void PunchScale(GameObject target, Hashtable args)
	{
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			Destroy(tween);
	}

	static float? Number(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : (float?)null;
	}

	Vector3 Current
	{
		get { return islocal ? transform.localPosition : transform.position; }
		set { if (islocal) transform.localPosition = value; else transform.position = value; }
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = Current;
			to = new Vector3(x ?? from.x, y ?? from.y, z ?? from.z);
		}
		float done = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		Current = Vector3.Lerp(from, to, done);
		if (done >= 1f) Destroy(this);
	}
}
