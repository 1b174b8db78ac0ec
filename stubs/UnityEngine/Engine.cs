// Stand-in for the Unity engine's small services: time, random numbers, the log, player prefs,
// input, resources, audio and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();

		/// <summary>
		/// The maximum is excluded.
		/// </summary>
		public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		internal static void Report(string message, LogType type)
		{
			Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
			logMessageReceived?.Invoke(message, string.Empty, type);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Report(message?.ToString(), LogType.Log); }
		public static void LogError(object message) { Application.Report(message?.ToString(), LogType.Error); }
	}

	/// <summary>
	/// Kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> s_ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return s_ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { s_ints[key] = value; }
		public static bool HasKey(string key) { return s_ints.ContainsKey(key); }
		public static void DeleteAll() { s_ints.Clear(); }
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// There is no keyboard or device here: no key is ever down.
	/// </summary>
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>
		/// The file Resources/path.* beside the program, as a TextAsset; null when missing.
		/// </summary>
		public static Object Load(string path)
		{
			if (path == null)
				return null;
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
				return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
				return new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
			return null;
		}
	}

	public class AudioClip : Object {}

	/// <summary>
	/// No sound device here: playing prints the clip's name to the log.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play() { Debug.Log("Audio: " + (loop ? "loop " : "play ") + clip.name + " at " + gameObject.name); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("Audio: play " + clip.name + " at " + position); }
	}
}
