// Stand-in for the Unity engine (UnityEngine), which no package registry serves: time, input,
// application calls, saved preferences and URL escaping, as the game's scripts call them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale { get; set; } = 1;

		/// <summary>
		/// A fixed step of 0.02 s a frame, scaled as Unity scales it.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
	}

	public enum KeyCode
	{
		Escape,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) => Engine.heldKeys.Contains(key);
	}

	public static class Application
	{
		/// <summary>
		/// Switches at the end of the frame; a level missing from the build is refused.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name);
		}

		public static void OpenURL(string url)
		{
			Engine.Report("url: " + url);
		}

		public static void Quit()
		{
			if (!Engine.quit)
				Engine.Report("quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Kept in memory, and in a plain text file (one "key=value" a line, a float with a point)
	/// when the host names one.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;

		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		/// <summary>
		/// The file is written only when a value changes: some scripts set the same value every frame.
		/// </summary>
		static void Set(string key, object value)
		{
			if (values.TryGetValue(key, out object old) && old.Equals(value))
				return;
			values[key] = value;
			Save();
		}

		/// <summary>
		/// For the host: start from the named file, or from nothing when it is null or missing.
		/// </summary>
		public static void Open(string path)
		{
			values.Clear();
			file = path;
			if (file == null || !File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				int eq = line.IndexOf('=');
				if (eq < 0)
					continue;
				string value = line.Substring(eq + 1);
				if (value.Contains('.'))
					values[line.Substring(0, eq)] = float.Parse(value, CultureInfo.InvariantCulture);
				else
					values[line.Substring(0, eq)] = int.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		static void Save()
		{
			if (file == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
				lines.Add(pair.Key + "=" + (pair.Value is float f ? f.ToString("0.0######", CultureInfo.InvariantCulture) : pair.Value.ToString()));
			File.WriteAllLines(file, lines);
		}
	}

	public class WWW
	{
		public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		MiddleCenter,
		LowerRight
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>
	/// Records what each OnGUI pass draws; a click that the host queued is taken by the first button
	/// drawn under it.
	/// </summary>
	public static class GUI
	{
		public static void Box(Rect position, string text, GUIStyle style)
		{
			Engine.Draw("box", position, text, style);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.Draw("label", position, text, style);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.Draw("button", position, text, style);
			return Engine.TakeClick(position);
		}
	}
}
