// Stand-in for the Unity engine itself: GameObject/MonoBehaviour, a plain player loop that calls each live
// behaviour's Awake/Start/Update/LateUpdate/OnDestroy as Unity does, Time, Screen, Input (fed by whoever drives
// the loop), Application (prints what it is asked) and PlayerPrefs kept in a file whose path is a setting.
// Nothing is rendered and no device is read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public GameObject(string name) { }

		// as in Unity, Awake runs at once; Start runs before the behaviour's first Update
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			PlayerLoop.Register(component);
			PlayerLoop.Call(component, "Awake");
			return component;
		}
	}

	public class MonoBehaviour
	{
		internal bool started;

		public MonoBehaviour() { }
	}

	// The frame driver: whoever plays Unity's part (the host, the tests) calls Step once a frame.
	public static class PlayerLoop
	{
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		public static bool isRunning { get; private set; } = true;

		internal static void Register(MonoBehaviour b) { behaviours.Add(b); }

		internal static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null) m.Invoke(b, null);
		}

		public static void Step(float seconds)
		{
			Time.Advance(seconds);
			Input.BeginFrame();
			MonoBehaviour[] live = behaviours.ToArray();
			foreach (MonoBehaviour b in live)
			{
				if (!b.started) { b.started = true; Call(b, "Start"); }
			}
			foreach (MonoBehaviour b in live) Call(b, "Update");
			foreach (MonoBehaviour b in live) Call(b, "LateUpdate");
			Input.EndFrame();
		}

		internal static void Stop() { isRunning = false; }

		// ends the running program: every behaviour gets OnDestroy, time and input start again from zero
		public static void Reset()
		{
			foreach (MonoBehaviour b in behaviours.ToArray()) Call(b, "OnDestroy");
			behaviours.Clear();
			Time.Reset();
			Input.Clear();
			isRunning = true;
		}
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }

		internal static void Advance(float seconds)
		{
			unscaledDeltaTime = seconds;
			deltaTime = seconds * timeScale;
			time += deltaTime;
		}

		internal static void Reset() { timeScale = 1f; deltaTime = 0f; unscaledDeltaTime = 0f; time = 0f; }
	}

	// the device's screen in pixels: a 320 x 568 portrait phone
	public static class Screen
	{
		public static int width { get { return 320; } }
		public static int height { get { return 568; } }
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position; // screen pixels, origin at the bottom left
		public TouchPhase phase;
	}

	public static class Input
	{
		private static readonly List<Touch> pending = new List<Touch>();
		private static readonly List<KeyCode> pendingKeys = new List<KeyCode>();
		private static Touch[] current = new Touch[0];
		private static readonly List<KeyCode> keysDown = new List<KeyCode>();

		public static Touch[] touches { get { return current; } }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		// fed by the driver; seen by the game in the next frame
		public static void FeedTouch(int fingerId, Vector2 screenPosition, TouchPhase phase)
		{
			pending.Add(new Touch { fingerId = fingerId, position = screenPosition, phase = phase });
		}

		public static void FeedKeyDown(KeyCode key) { pendingKeys.Add(key); }

		internal static void BeginFrame()
		{
			current = pending.ToArray();
			pending.Clear();
			keysDown.Clear();
			keysDown.AddRange(pendingKeys);
			pendingKeys.Clear();
		}

		internal static void EndFrame()
		{
			current = new Touch[0];
			keysDown.Clear();
		}

		internal static void Clear()
		{
			pending.Clear();
			pendingKeys.Clear();
			EndFrame();
		}
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("URL opened: " + url); }

		public static void Quit()
		{
			Console.WriteLine("Application quit");
			PlayerLoop.Stop();
		}
	}

	// Kept in a plain text file, one "key<TAB>value" a line. The file is a setting: PlayerPrefs.filePath, which
	// starts from the PLAYERPREFS_FILE environment variable (else playerprefs.txt in the working folder).
	// Setting the path reads that file anew, as a restarted program would.
	public static class PlayerPrefs
	{
		private static string path;
		private static Dictionary<string, string> values;

		public static string filePath
		{
			get { return path ?? (Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"); }
			set { path = value; values = null; }
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(filePath))
					{
						foreach (string line in File.ReadAllLines(filePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v;
			return Values.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(filePath, lines);
		}
	}
}
