// Stand-in for Unity 4's Time, Application, Input, Screen and Debug: plain values that
// the player loop, the host and the tests set.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float time;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;

		internal static void Reset()
		{
			deltaTime = unscaledDeltaTime = time = 0;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum SystemLanguage { Arabic = 1, English = 10, French = 14, German = 15, Italian = 21, Portuguese = 28, Russian = 30, Spanish = 34, Turkish = 37, Unknown = 42 }

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate = -1;
		public static string loadedLevelName = "";
		public static int loadedLevel;
		static readonly List<string> levels = new List<string>();

		// A level is known by the index it got when first loaded (there is no build list).
		internal static int LevelIndex(string name)
		{
			if (!levels.Contains(name)) levels.Add(name);
			return levels.IndexOf(name);
		}

		// The load happens at the end of the frame, as in Unity.
		public static void LoadLevel(string name) { PlayerLoop.levelToLoad = name; }

		public static void LoadLevel(int index) { LoadLevel(levels[index]); }

		internal static void Reset()
		{
			targetFrameRate = -1;
			loadedLevelName = "";
			loadedLevel = 0;
		}
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None = 0 }

	public static class Input
	{
		// The touches of this frame, set by the host or a test.
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static float dpi = 160f;
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
		public static void LogError(object message) { System.Console.Error.WriteLine("Error: " + message); }
	}
}
