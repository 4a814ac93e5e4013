// Stand-in for the Unity engine (4.x API): the application, screen, time, input, saved preferences
// and log. Input is read from the state that the host (EngineHost) sets; what a person would see or
// hear of the device is printed through EngineHost.Print.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public enum KeyCode { None = 0, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return EngineHost.Platform; } }
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame, as in the engine.
		public static void LoadLevel(string name) { EngineHost.pendingScene = name; }
		public static void OpenURL(string url) { EngineHost.Print("[url] " + url); }

		public static void Quit()
		{
			EngineHost.Print("[quit]");
			EngineHost.HasQuit = true;
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)EngineHost.now; } }
		public static float timeScale { get; set; } = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			if (EngineHost.Log != null)
				EngineHost.Log.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Handheld
	{
		public static void Vibrate() { EngineHost.Print("[vibrate]"); }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return EngineHost.MousePosition; } }
		public static int touchCount { get { return EngineHost.Touches.Length; } }

		/// <summary>
		/// Only button 0 is ever down here, whereas Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && EngineHost.MouseHeld && !EngineHost.mouseWasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && EngineHost.MouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !EngineHost.MouseHeld && EngineHost.mouseWasHeld; }
		public static bool GetKey(KeyCode key) { return EngineHost.Keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !EngineHost.keysBefore.Contains(key); }
		/// <summary>
		/// Gives the host's value at once for Horizontal and 0 for any other name, whereas Unity
		/// smooths keyboard axes and throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? EngineHost.Horizontal : 0; }
		public static Touch GetTouch(int index) { return EngineHost.Touches[index]; }
	}

	// Kept in a plain file of key, kind and value lines, so that a later start sees what an
	// earlier one saved, as on a device.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		internal static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(EngineHost.PrefsFile))
					{
						foreach (string[] line in File.ReadAllLines(EngineHost.PrefsFile).Select(l => l.Split('\t')).Where(l => l.Length == 3))
							values[line[0]] = line[1] == "i" ? (object)int.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
					}
				}
				return values;
			}
		}

		internal static void Forget() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		static void Set(string key, object value)
		{
			Values[key] = value;
			string folder = Path.GetDirectoryName(Path.GetFullPath(EngineHost.PrefsFile));
			Directory.CreateDirectory(folder);
			File.WriteAllLines(EngineHost.PrefsFile, Values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}
	}
}
