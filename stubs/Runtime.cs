// Stand-in for the game engine's (UnityEngine 4.x) runtime services: Time, Input and KeyCode,
// PlayerPrefs, Application, Screen, QualitySettings, RenderSettings, AudioListener, Debug and
// WaitForSeconds. State lives in memory; PlayerPrefs.Save writes Engine.prefsFile.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// The frame's length times timeScale.
		/// </summary>
		public static float deltaTime { get { return (float)Engine.delta; } }

		/// <summary>
		/// The sum of deltaTime since the engine started.
		/// </summary>
		public static float time { get { return (float)Engine.time; } }

		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		None,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		Space, Escape, Return, Tab,
		LeftShift, RightShift, LeftControl, RightControl, LeftCommand, RightCommand,
		Mouse0, Mouse1, Mouse2,
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> releaseAfterFrame = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static HashSet<KeyCode> up = new HashSet<KeyCode>();
		static HashSet<KeyCode> current = new HashSet<KeyCode>();

		internal static void Press(KeyCode key)
		{
			held.Add(key);
			pressed.Add(key);
		}

		internal static void Release(KeyCode key)
		{
			if (pressed.Contains(key)) releaseAfterFrame.Add(key);
			else if (held.Remove(key)) released.Add(key);
		}

		internal static void BeginFrame()
		{
			down = new HashSet<KeyCode>(pressed);
			up = new HashSet<KeyCode>(released);
			current = new HashSet<KeyCode>(held);
			pressed.Clear();
			released.Clear();
			foreach (KeyCode key in releaseAfterFrame)
				if (held.Remove(key)) released.Add(key);
			releaseAfterFrame.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			pressed.Clear();
			released.Clear();
			releaseAfterFrame.Clear();
			down.Clear();
			up.Clear();
			current.Clear();
		}

		/// <summary>
		/// A key name as scripts write it, such as "e": a KeyCode name in any case.
		/// </summary>
		static KeyCode Named(string name)
		{
			KeyCode key;
			return Enum.TryParse(name.Replace(" ", ""), true, out key) ? key : KeyCode.None;
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// A name that matches no KeyCode becomes None and so gives false. Unity throws an
		/// ArgumentException for an unknown key name.
		/// </summary>
		public static bool GetKeyDown(string name) { return GetKeyDown(Named(name)); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(KeyCode key) { return current.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

		/// <summary>
		/// "Jump" is the space bar.
		/// </summary>
		public static bool GetButton(string buttonName) { return buttonName == "Jump" && GetKey(KeyCode.Space); }

		/// <summary>
		/// "Horizontal" from A/D or Left/Right, "Vertical" from S/W or Down/Up: -1, 0 or 1.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			// The value jumps at once to the held direction and an unknown axis gives 0. Unity's
			// GetAxis eases toward the target over several frames and throws for an undefined axis
			// name.
			if (axisName == "Horizontal") return Axis(KeyCode.A, KeyCode.LeftArrow, KeyCode.D, KeyCode.RightArrow);
			if (axisName == "Vertical") return Axis(KeyCode.S, KeyCode.DownArrow, KeyCode.W, KeyCode.UpArrow);
			return 0;
		}

		static float Axis(KeyCode negative, KeyCode negative2, KeyCode positive, KeyCode positive2)
		{
			float value = 0;
			if (GetKey(negative) || GetKey(negative2)) value -= 1;
			if (GetKey(positive) || GetKey(positive2)) value += 1;
			return value;
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		/// <summary>
		/// Writes every value to Engine.prefsFile, when the host names one.
		/// </summary>
		public static void Save()
		{
			if (Engine.prefsFile == null) return;
			var file = new Dictionary<string, Dictionary<string, JsonElement>>
			{
				["string"] = new Dictionary<string, JsonElement>(),
				["int"] = new Dictionary<string, JsonElement>(),
				["float"] = new Dictionary<string, JsonElement>(),
			};
			foreach (var pair in values)
			{
				string kind = pair.Value is string ? "string" : pair.Value is int ? "int" : "float";
				file[kind][pair.Key] = JsonSerializer.SerializeToElement(pair.Value);
			}
			File.WriteAllText(Engine.prefsFile, JsonSerializer.Serialize(file));
		}

		internal static void Load()
		{
			values.Clear();
			if (Engine.prefsFile == null || !File.Exists(Engine.prefsFile)) return;
			var file = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(File.ReadAllText(Engine.prefsFile));
			foreach (var pair in file["string"]) values[pair.Key] = pair.Value.GetString();
			foreach (var pair in file["int"]) values[pair.Key] = pair.Value.GetInt32();
			foreach (var pair in file["float"]) values[pair.Key] = pair.Value.GetSingle();
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		/// <summary>
		/// No scene data exists: the name is kept and logged, nothing is torn down.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.Write("load level " + name);
		}

		public static void LoadLevelAsync(string name) { LoadLevel(name); }
		public static void OpenURL(string url) { Engine.Write("open url " + url); }
		public static void Quit() { Engine.Write("quit"); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool lockCursor;
		public static bool showCursor = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The fullscreen argument is ignored; in Unity it also sets full-screen mode.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class AudioListener
	{
		public static float volume = 1;

		/// <summary>
		/// While set, playback time stands still.
		/// </summary>
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Goes to the same log as Log with nothing to mark it as a warning, as Unity does.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum PlayMode { StopSameLayer, StopAll }
}
