// Stand-in for the Unity engine: time, screen, application, log, saved preferences and input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A frame is 1/60 s of game time, scaled by timeScale.</summary>
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeScale = 1f;
		public static int frameCount { get; private set; }
		internal static void Advance()
		{
			frameCount++;
			// Unlike Unity, where deltaTime is the measured length of the last frame, each frame
			// here lasts the same fixed step, so a given number of frames always covers the same
			// game time.
			deltaTime = timeScale / 60f;
			time += deltaTime;
			unscaledTime += 1f / 60f;
		}
		internal static void Reset() { deltaTime = time = unscaledTime = 0; frameCount = 0; timeScale = 1f; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1080 by 1920 pixels in this stub whatever the window or
		/// device, while in Unity it is the real screen or window size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Host.RequestLoad(name); }
		public static void LoadLevel(int index) { Host.RequestLoad(Host.SceneName(index)); }
		public static int loadedLevel { get { return Host.sceneIndex; } }
		public static string loadedLevelName { get { return Host.scene; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Error("error: " + message); }
	}

	/// <summary>Kept in a plain key=value file: $PLAYERPREFS, else playerprefs.txt in the current folder.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(Path))
					foreach (string line in File.ReadAllLines(Path))
					{
						int eq = line.LastIndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				return values;
			}
		}
		internal static void Reload() { values = null; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string v; float f;
			return Values.TryGetValue(key, out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0)
		{
			string v; int i;
			return Values.TryGetValue(key, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		static void Set(string key, string value)
		{
			// Each Set writes the whole file at once in this stub, while Unity keeps changes in
			// memory until Save is called or the application quits.
			Values[key] = value;
			Save();
		}
		public static void Save() { File.WriteAllLines(Path, Values.Select(kv => kv.Key + "=" + kv.Value)); }
	}

	public enum KeyCode { None, Space, E, Q, LeftShift }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount, fingerId;
	}

	public class Gyroscope
	{
		public bool enabled;
		public Vector3 rotationRateUnbiased, rotationRate;
	}

	/// <summary>Input as the host's commands set it; mousePosition is in pixels from the bottom left, as in Unity.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration;
		public static Gyroscope gyro = new Gyroscope();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly List<Touch> touchList = new List<Touch>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly bool[] buttons = new bool[3], down = new bool[3], up = new bool[3];
		static readonly bool[] nextDown = new bool[3], nextUp = new bool[3];

		public static bool GetMouseButton(int b) { return buttons[b]; }
		public static bool GetMouseButtonDown(int b) { return down[b]; }
		public static bool GetMouseButtonUp(int b) { return up[b]; }
		public static bool GetKey(KeyCode k) { return keys.Contains(k); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch(int i) { return touchList[i]; }

		internal static void Pointer(float x, float y) { mousePosition = new Vector3(x, Screen.height - y, 0); }
		internal static void Button(int b, bool held)
		{
			buttons[b] = held;
			if (held) nextDown[b] = true; else nextUp[b] = true;
		}
		internal static void Key(KeyCode k, bool held)
		{
			if (held) keys.Add(k); else keys.Remove(k);
		}
		internal static void BeginFrame()
		{
			for (int b = 0; b < 3; b++) { down[b] = nextDown[b]; up[b] = nextUp[b]; nextDown[b] = nextUp[b] = false; }
		}
		internal static void EndFrame()
		{
			for (int b = 0; b < 3; b++) down[b] = up[b] = false;
			touchList.Clear();
		}
		internal static void Reset()
		{
			EndFrame();
			Array.Clear(buttons, 0, 3); Array.Clear(nextDown, 0, 3); Array.Clear(nextUp, 0, 3);
			keys.Clear(); axes.Clear();
			mousePosition = Vector3.zero; acceleration = Vector3.zero; gyro = new Gyroscope();
		}
	}
}
