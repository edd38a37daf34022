// Stand-in for the iTween library: Hash, and ScaleTo on localScale.x with the circular in-out ease that the HUD asks for.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutCirc }

	float from, to, duration, elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// Replaces a tween already running on the target.
	public static void ScaleTo (GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.localScale.x;
		tween.to = Convert.ToSingle(args["x"]);
		tween.duration = Convert.ToSingle(args["time"]);
		tween.elapsed = 0f;
	}

	void Update ()
	{
		if (elapsed >= duration) return;
		elapsed = Math.Min(elapsed + Time.deltaTime, duration);
		double t = 2.0 * elapsed / duration;
		double eased = t < 1.0 ? (1.0 - Math.Sqrt(1.0 - t * t)) / 2.0 : (Math.Sqrt(1.0 - (t - 2.0) * (t - 2.0)) + 1.0) / 2.0;
		transform.localScale = new Vector3(from + (to - from) * (float)eased, transform.localScale.y, transform.localScale.z);
	}
}
