// Stand-in for the Unity engine's Application, Time, PlayerPrefs, Screen, QualitySettings, Input, Debug,
// Resources and the Android bridge: plain values the host can set, PlayerPrefs kept in memory.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer, Android }
	public enum ThreadPriority { Normal, High }

	public static class Application
	{
		public static List<string> openedURLs = new List<string>();
		public static bool quitRequested;
		public static bool isEditor;
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		/// <summary>
		/// Each Reset deletes this folder and makes a new temporary one, unlike Unity, whose path
		/// stays the same for the app.
		/// </summary>
		public static string persistentDataPath = NewDataPath();
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;

		public static bool isPlaying { get { return true; } }
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Level(loadedLevel); } }

		internal static void Reset()
		{
			openedURLs.Clear();
			quitRequested = false;
			isEditor = false;
			platform = RuntimePlatform.WindowsPlayer;
			if (Path.GetFileName(persistentDataPath).StartsWith("unity-data-") && Directory.Exists(persistentDataPath))
				Directory.Delete(persistentDataPath, true);
			persistentDataPath = NewDataPath();
			backgroundLoadingPriority = ThreadPriority.Normal;
			loadedLevel = 0;
		}

		static string NewDataPath()
		{
			string path = Path.Combine(Path.GetTempPath(), "unity-data-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			return path;
		}

		static string Level(int index) { return index >= 0 && index < Engine.levelNames.Length ? Engine.levelNames[index] : ""; }
		static int Index(string name)
		{
			int index = Array.IndexOf(Engine.levelNames, name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return index;
		}

		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void Quit() { quitRequested = true; }

		public static void LoadLevel(int index) { Engine.LoadLevel(index, false); }
		public static void LoadLevel(string name) { int i = Index(name); if (i >= 0) Engine.LoadLevel(i, false); }
		public static AsyncOperation LoadLevelAdditive(int index) { return Engine.LoadLevel(index, true); }
		public static AsyncOperation LoadLevelAdditive(string name) { int i = Index(name); return i >= 0 ? Engine.LoadLevel(i, true) : new AsyncOperation(); }
		public static bool CanStreamedLevelBeLoaded(string name) { return Array.IndexOf(Engine.levelNames, name) >= 0; }
		public static void PreloadLevel(string name) { }
		/// <summary>
		/// Unloads nothing, unlike Unity; it only reports whether the name is a known level.
		/// </summary>
		public static bool UnloadLevel(string name) { return CanStreamedLevelBeLoaded(name); }
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// Moves only by the host's Advance steps, not by Unity's wall clock, so real-time waits
		/// end only as frames are stepped.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		internal static void Advance(float step)
		{
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			unscaledTime += step;
			realtimeSinceStartup += step;
			frameCount++;
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = timeSinceLevelLoad = 0f;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		internal static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Writes nothing, unlike Unity, which stores the keys on disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static int sleepTimeout = -2;

		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
		internal static void Reset() { width = 1024; height = 768; sleepTimeout = -2; }
	}

	public static class QualitySettings
	{
		public static int currentLevel = 3;

		public static int GetQualityLevel() { return currentLevel; }
		// Unity's six default levels, Fastest (0) to Fantastic (5).
		public static void SetQualityLevel(int index) { currentLevel = Mathf.Clamp(index, 0, 5); }
		internal static void Reset() { currentLevel = 3; }
	}

	public static class Input
	{
		static bool[] held = new bool[3];
		static int[] changedFrame = new int[3];

		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static int touchCount { get { return touches.Length; } }

		// Host side: presses or releases a mouse button; GetMouseButtonDown reports a press during the next frame.
		public static void SetMouseButton(int button, bool down)
		{
			if (held[button] == down) return;
			held[button] = down;
			changedFrame[button] = Time.frameCount + 1;
		}
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return held[button] && changedFrame[button] == Time.frameCount; }

		internal static void Reset()
		{
			touches = new Touch[0];
			mousePosition = Vector3.zero;
			held = new bool[3];
			changedFrame = new int[3];
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Log and LogWarning print nothing, unlike Unity, which writes them to the console and
		/// log.
		/// </summary>
		public static void Log(object message) { }
		public static void LogWarning(object message) { }
		public static void LogError(object message) { Console.Error.WriteLine("[Error] " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Resources
	{
		/// <summary>
		/// Always null, unlike Unity, which returns the asset at that path under a Resources
		/// folder.
		/// </summary>
		public static Object Load(string path) { return null; }
	}

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }
		/// <summary>
		/// Calls do nothing and return default values, unlike Unity, which invokes the Java methods
		/// on Android.
		/// </summary>
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T GetStatic<T>(string fieldName) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
