// Stand-in for the Unity engine (UnityEngine): time, screen, mouse, log, saved preferences, resources and
// the application, written from the calls of FlipBlack's scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage { English, Japanese }

	public static class Time
	{
		public static float time => (float)Host.time;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 720;
		public static int height { get; internal set; } = 1280;
	}

	public static class Input
	{
		public static Vector3 mousePosition => Host.mouse;
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && Host.mouseUp;
	}

	// The player's log: standard error.
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	// Kept in memory; when PLAYERPREFS names a file, read from it at first use and written back after each
	// change, one KEY=VALUE a line.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;

		static string FileName => Environment.GetEnvironmentVariable("PLAYERPREFS");

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string>();
				if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName))
					foreach (string line in File.ReadAllLines(FileName).Where(l => l.Contains('=')))
						prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				return prefs;
			}
		}

		public static int GetInt(string key) => int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
		public static float GetFloat(string key) => float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0;
		public static string GetString(string key) => Prefs.GetValueOrDefault(key, "");
		public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		static void Save()
		{
			if (!string.IsNullOrEmpty(FileName)) File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		// A Texture2D named after the file when Resources/PATH.png stands beside the program, else null.
		public static Object Load(string path)
			=> File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))
				? new Texture2D(1, 1) { name = Path.GetFileName(path) } : null;
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage
			=> CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;

		public static void LoadLevel(string name) => Host.pendingLevel = name;

		public static void Quit() => Host.QuitRequested = true;
	}
}
