// Stand-in for the Unity engine's saved settings, clock, log, screen and input, with only the
// members that the game's scripts use. The host sets the frame time and the input of each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	/// <summary>
	/// Keys and values kept in memory; Save writes them to a plain file, which the first use after a
	/// start reads back.
	/// </summary>
	public static class PlayerPrefs {

		static string file = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		/// <summary>
		/// The file that Save writes; setting it drops what is in memory, as a new start would.
		/// </summary>
		public static string path {
			get { return file; }
			set {
				file = value;
				prefs = null;
			}
		}

		static Dictionary<string, object> Prefs {
			get {
				if (prefs != null)
					return prefs;
				prefs = new Dictionary<string, object> ();
				if (File.Exists (file))
					foreach (string line in File.ReadAllLines (file)) {
						string[] f = line.Split ('\t');
						if (f[0] == "Int32")
							prefs[f[1]] = int.Parse (f[2], CultureInfo.InvariantCulture);
						else if (f[0] == "Single")
							prefs[f[1]] = float.Parse (f[2], CultureInfo.InvariantCulture);
						else
							prefs[f[1]] = f[2];
					}
				return prefs;
			}
		}

		static T Get<T> (string key, T missing) {
			object value;
			return Prefs.TryGetValue (key, out value) && value is T ? (T)value : missing;
		}

		public static void SetInt (string key, int value) {
			Prefs[key] = value;
		}

		public static int GetInt (string key) {
			return Get (key, 0);
		}

		public static void SetFloat (string key, float value) {
			Prefs[key] = value;
		}

		public static float GetFloat (string key) {
			return Get (key, 0f);
		}

		public static void SetString (string key, string value) {
			Prefs[key] = value;
		}

		public static string GetString (string key) {
			return Get (key, "");
		}

		public static void Save () {
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> p in Prefs)
				lines.Add (p.Value.GetType ().Name + "\t" + p.Key + "\t" + Convert.ToString (p.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines (file, lines);
		}
	}

	public static class Time {

		public static float deltaTime;
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Screen {

		public static int sleepTimeout;
	}

	public static class SleepTimeout {

		public const int NeverSleep = -1;
	}

	public enum KeyCode {
		None = 0,
		Escape = 27,
	}

	public enum TouchPhase {
		Began = 0,
		Stationary = 2,
		Ended = 3,
	}

	public struct Touch {

		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// The input of the current frame, as the host sets it.
	/// </summary>
	public static class Input {

		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static KeyCode keyDown;

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index) {
			return touches[index];
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && mouseUp;
		}

		public static bool GetKeyDown (KeyCode key) {
			return key != KeyCode.None && key == keyDown;
		}
	}
}
