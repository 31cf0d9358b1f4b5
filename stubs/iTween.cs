// Replacement for the iTween tweening asset: Hash and MoveTo, the members the game calls.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Hashtable args;
	private Vector3 from;
	private float elapsed;
	private bool running;

	/// <summary>Pairs keys and values.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>Moves the position's x and/or y to the values over time seconds, then sends oncomplete.
	/// The same move while one is running on that object is ignored; another replaces it.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		if (tween.running && tween.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(tween.args[k], args[k]))) { return; }
		tween.args = args;
		tween.from = target.transform.position;
		tween.elapsed = 0;
		tween.running = true;
	}

	private void Update()
	{
		if (!running) { return; }
		elapsed += Time.deltaTime;
		float t = Math.Min(1, elapsed / Convert.ToSingle(args["time"]));
		float eased = (args["easetype"] as string) == "easeOutBounce" ? EaseOutBounce(t) : t;
		Vector3 position = from;
		if (args.ContainsKey("x")) { position.x = from.x + (Convert.ToSingle(args["x"]) - from.x) * eased; }
		if (args.ContainsKey("y")) { position.y = from.y + (Convert.ToSingle(args["y"]) - from.y) * eased; }
		transform.position = position;
		if (t < 1) { return; }
		running = false;
		if (args["oncomplete"] is string method)
		{
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(method);
		}
	}

	private static float EaseOutBounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1 / d) { return n * t * t; }
		if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
		if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}
}
