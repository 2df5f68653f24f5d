// Stand-in for Unity's UnityEngine: the host's side, which a Unity player would do itself: the
// scene, the frame and the scene load. The host (examples/Play) calls these.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<(GameObject obj, double due)> doomed = new List<(GameObject, double)>();
		// Scaled seconds since the program began.
		internal static double clock;

		// The objects in the scene, in the order they were made.
		public static IEnumerable<GameObject> Objects => objects;

		// One frame of the given real length: pending Starts, Updates, tweens, coroutines, then the
		// destroyed objects go.
		public static void Frame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (var b in behaviours.ToList())
				if (b.gameObject.live && !b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (var b in behaviours.ToList())
				if (b.gameObject.live && b.started) b.Call("Update");
			iTween.Step();
			foreach (var b in behaviours.ToList())
				if (b.gameObject.live) b.RunRoutines();
			foreach (var d in doomed.Where(d => d.due <= clock).ToList())
			{
				doomed.Remove(d);
				Remove(d.obj);
			}
			Input.released.Clear();
		}

		// Destroys every object not kept by DontDestroyOnLoad.
		public static void LoadScene()
		{
			foreach (var g in objects.Where(g => !g.kept).ToList()) Remove(g);
		}

		static void Remove(GameObject g)
		{
			if (g.destroyed) return;
			if (g.live) foreach (var b in g.components.OfType<MonoBehaviour>()) b.Call("OnDisable");
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			objects.Remove(g);
			behaviours.RemoveAll(b => (object)b.gameObject == g);
		}
	}
}
