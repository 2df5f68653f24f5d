// Stand-in for Unity's UnityEngine: plain values, time, saved preferences, assets, sound, input,
// logging and the player's platform. No sound device: sources remember what they played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		internal static float unscaledDeltaTime;
	}

	// In memory; once the host names a file, read from it and written on each change.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (var pair in File.ReadAllLines(path).Select(line => line.Split('=')))
					values[pair[0]] = int.Parse(pair[1]);
		}
		public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
		static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	// The assets the host registers. A prefab is registered before its components are added, so
	// that it stays out of the scene and only its copies wake.
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;
		public static void Register(string path, Object asset)
		{
			assets[path] = asset;
			if (asset is GameObject prefab)
			{
				prefab.inScene = false;
				Engine.objects.Remove(prefab);
			}
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool playOnAwake = true, loop, isPlaying;
		public AudioClip lastPlayed;
		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; isPlaying = true; }
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		public static bool GetKeyUp(KeyCode key) => released.Contains(key);
		// The host's release: GetKeyUp answers true in the next frame.
		public static void Release(KeyCode key) => released.Add(key);
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		// Set by the host, as the player it runs as.
		public static RuntimePlatform platform;
		// Set by Quit; the host ends the program.
		public static bool quitting;
		public static void Quit() => quitting = true;
	}
}
