// Stand-in of the Unity engine (Unity 4 API): time, random numbers, preferences, paths, logging, the
// screen and input. Input is set by the host for the next frame.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Time {
		/// <summary>
		/// Settable here and fixed at 0.02 s, whereas Unity's deltaTime is read-only and measured
		/// each frame.
		/// </summary>
		public static float deltaTime { get; set; } = 0.02f;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Random {
		static System.Random numbers = new System.Random();

		public static int seed {
			set { numbers = new System.Random(value); }
		}

		// The max is exclusive.
		public static int Range (int min, int max) {
			return max > min ? numbers.Next(min, max) : min;
		}
	}

	// Kept for the whole process.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T> (string key, T defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt (string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
	}

	public static class Application {
		/// <summary>
		/// Settable here and defaulting to the working directory, whereas in Unity it is read-only
		/// and set per platform.
		/// </summary>
		public static string persistentDataPath { get; set; } = Directory.GetCurrentDirectory();
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}

		// Editor drawing: nothing to do here.
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) {
		}
	}

	public static class Gizmos {
		public static Color color { get; set; }

		public static void DrawWireSphere (Vector3 center, float radius) {
		}
	}

	public static class Screen {
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public enum KeyCode {
		Space = 32,
		C = 99,
		LeftShift = 304
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch {
		public Touch (int fingerId, Vector2 position, TouchPhase phase) {
			this.fingerId = fingerId;
			this.position = position;
			this.phase = phase;
		}

		public int fingerId { get; private set; }
		public Vector2 position { get; private set; }
		public TouchPhase phase { get; private set; }
	}

	public static class Input {
		static readonly bool[] held = new bool[3], was = new bool[3], down = new bool[3];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }
		public static bool eatKeyPressOnTextFieldFocus { get; set; }
		public static Touch[] touches { get; private set; } = new Touch[0];

		public static void SetTouches (params Touch[] touches) { Input.touches = touches; }
		public static void SetMouseButton (int button, bool held) { Input.held[button] = held; }
		public static bool GetMouseButton (int button) { return held[button]; }
		// True only in the first frame the button is held.
		public static bool GetMouseButtonDown (int button) { return down[button]; }
		public static void SetAxis (string axisName, float value) { axes[axisName] = value; }
		public static void SetKey (KeyCode key, bool held) { if(held) keys.Add(key); else keys.Remove(key); }
		public static bool GetKey (KeyCode key) { return keys.Contains(key); }

		public static float GetAxis (string axisName) {
			float value;
			// An axis never set gives 0, and a set value comes back unsmoothed, whereas Unity
			// throws for an axis that is not set up and smooths keyboard axes.
			axes.TryGetValue(axisName, out value);
			return value;
		}

		internal static void NextFrame () {
			for(int i = 0; i < held.Length; i++){
				down[i] = held[i] && !was[i];
				was[i] = held[i];
			}
		}

		internal static void Clear () {
			Array.Clear(held);
			Array.Clear(was);
			Array.Clear(down);
			axes.Clear();
			keys.Clear();
			touches = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}
}
