// Stand-in for the Unity engine: logging, time, the device and platform (taken from the settings in
// EngineHost), key input fed by the host, PlayerPrefs in a file, Resources and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time, unscaledTime;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public enum RuntimePlatform { WindowsEditor, OSXEditor, LinuxEditor, LinuxPlayer, Android, IPhonePlayer }

	public enum SystemLanguage { Chinese, English, French, German, Japanese, Korean, Spanish, Unknown }

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static RuntimePlatform platform { get { return EngineHost.Platform; } }
		public static SystemLanguage systemLanguage { get { return EngineHost.Language; } }
		public static string version { get { return EngineHost.Version; } }
		public static string persistentDataPath { get { return EngineHost.DataPath; } }

		/// <summary>There is no browser or store here: the address goes to the log.</summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// These are writable fields with fixed values here, while in Unity they are read-only and
		/// report the real screen or window size.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Escape, Return }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return EngineHost.keysDown.Contains(key); }
	}

	/// <summary>Kept as key=value lines in a file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				return values;
			}
		}

		internal static void Unload() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static string GetString(string key, string fallback = "")
		{
			string v;
			return Values.TryGetValue(key, out v) ? v : fallback;
		}

		public static int GetInt(string key, int fallback = 0)
		{
			string v;
			return Values.TryGetValue(key, out v) ? int.Parse(v) : fallback;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			// Every set writes the file at once here, while Unity keeps changes in memory until
			// PlayerPrefs.Save or quitting.
			Save();
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Serves the files under src/Resources, which the build embeds in the assembly.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Resources/" + path);
			if (stream == null) return null;
			using (StreamReader reader = new StreamReader(stream))
				return new TextAsset { name = path, text = reader.ReadToEnd() } as T;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
