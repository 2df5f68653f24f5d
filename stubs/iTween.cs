// Stand-in for iTween: MoveTo and the camera fade, linear, stepped by the Unity stand-in's frame
// after the Updates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
	class Tween
	{
		public GameObject go;
		public Vector3 from, to;
		public float time, elapsed;
		public Hashtable args;
	}

	static readonly List<Tween> tweens = new List<Tween>();
	static GameObject fader;
	static float fade;

	public static Hashtable Hash(params object[] pairs)
	{
		var args = new Hashtable();
		for (int i = 0; i < pairs.Length; i += 2) args[pairs[i]] = pairs[i + 1];
		return args;
	}

	static float Get(Hashtable args, string key) => Convert.ToSingle(args[key]);

	// Replaces the object's running MoveTo, unless that one has the same target and time.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		var to = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
		var old = tweens.Find(t => t.go == target);
		if (old != null && old.to.Equals(to) && old.time == Get(args, "time")) return;
		tweens.Remove(old);
		Add(target, target.transform.position, to, args);
	}

	public static void CameraFadeAdd() => fader = new GameObject("iTween Camera Fade");

	// Takes the fade to "amount", then sends "oncomplete" to "oncompletetarget".
	public static void CameraFadeTo(Hashtable args) => Add(fader, new Vector3(fade, 0, 0), new Vector3(Get(args, "amount"), 0, 0), args);

	static void Add(GameObject go, Vector3 from, Vector3 to, Hashtable args) =>
		tweens.Add(new Tween { go = go, from = from, to = to, time = Get(args, "time"), args = args });

	internal static void Step()
	{
		foreach (var t in tweens.ToList())
		{
			if (t.go == null)
			{
				tweens.Remove(t);
				continue;
			}
			t.elapsed += true.Equals(t.args["ignoretimescale"]) ? Time.unscaledDeltaTime : Time.deltaTime;
			var value = Vector3.Lerp(t.from, t.to, t.time > 0 ? Math.Min(1, t.elapsed / t.time) : 1);
			if (t.go == fader) fade = value.x;
			else t.go.transform.position = value;
			if (t.elapsed < t.time) continue;
			tweens.Remove(t);
			if (t.args["oncomplete"] is string method) ((GameObject)t.args["oncompletetarget"]).SendMessage(method);
		}
	}
}
