// Stand-in for the Unity engine's host settings and services: screen, application, time, input,
// PlayerPrefs, the log and the screenshot. The host sets what the game only reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor }
	public enum SystemLanguage { Japanese, Korean, English }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum KeyCode { Escape }

	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 2340;
	}

	public static class Application
	{
		private static string dataPath = Path.GetFullPath("save");

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static bool isEditor { get; set; }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.Japanese;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; }

		public static string persistentDataPath
		{
			get => Directory.CreateDirectory(dataPath).FullName;
			set => dataPath = Path.GetFullPath(value);
		}

		public static void OpenURL(string url) => Host.Log("open url: " + url);

		public static void Quit()
		{
			Host.Log("quit");
			Host.Quitted = true;
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public static class Time
	{
		public static float deltaTime { get; set; } = 1f / 60;
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>One finger, as the host sets it; Began and Ended, and the back key, last one frame.</summary>
	public static class Input
	{
		internal static Touch touch;
		internal static bool back;

		public static int touchCount { get; internal set; }
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// The index is ignored, so every index gives the one finger. Unity keeps a separate touch
		/// for each index.
		/// </summary>
		public static Touch GetTouch(int index) => touch;
		public static bool GetMouseButtonDown(int button) => touchCount > 0 && touch.phase == TouchPhase.Began;
		public static bool GetMouseButton(int button) => touchCount > 0 && touch.phase != TouchPhase.Ended;
		public static bool GetMouseButtonUp(int button) => touchCount > 0 && touch.phase == TouchPhase.Ended;
		public static bool GetKeyDown(KeyCode key) => back;

		internal static void EndFrame()
		{
			back = false;
			if (touch.phase == TouchPhase.Ended) { touchCount = 0; }
			else if (touchCount > 0) { touch.phase = TouchPhase.Stationary; }
		}
	}

	/// <summary>Kept in a file in persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		private static string loaded;
		private static Dictionary<string, string> values;

		private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		private static Dictionary<string, string> Values
		{
			get
			{
				if (loaded != FilePath)
				{
					loaded = FilePath;
					values = File.Exists(loaded) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loaded)) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
		public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			// Each set writes the file at once. Unity keeps changes in memory until
			// PlayerPrefs.Save is called or the app quits.
			File.WriteAllText(loaded, JsonSerializer.Serialize(values));
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(loaded);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log("log: " + message);
	}

	public static class ScreenCapture
	{
		/// <summary>Writes a blank picture, as the renderer's stand-in has nothing to draw.</summary>
		public static void CaptureScreenshot(string filename) =>
			File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename),
				Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
	}
}
