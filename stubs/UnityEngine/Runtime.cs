// Stands in for Unity's engine: time, scenes, screen, input, saved preferences and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double exactTime;
		static float scale = 1;
		public static float time { get { return (float)exactTime; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		static int frameRate = -1;
		internal static string pendingLevel;
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate { get { return frameRate; } set { frameRate = value; } }

		// The change happens at the start of the next frame, as in Unity.
		public static void LoadLevel(string name) { pendingLevel = name; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int fingerId { get; set; }
	}

	public static class Input
	{
		internal static bool mouseDown, mouseHeld;
		internal static List<string> buttons = new List<string>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool multiTouchEnabled { get; set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// Only button 0 is ever reported, unlike Unity, which also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this process, unlike Unity, which saves them between
		/// runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		static HashSet<string> before = new HashSet<string>(), now = new HashSet<string>();

		public static void Log(object message) { Write("" + message); }
		public static void LogError(object message) { Write("Error: " + message); }

		// Like the console's Collapse: a line that was printed on the frame before is not printed again.
		static void Write(string line)
		{
			if (!before.Contains(line))
				Console.WriteLine(line);
			now.Add(line);
		}

		internal static void NextFrame()
		{
			before = now;
			now = new HashSet<string>();
		}
	}
}
