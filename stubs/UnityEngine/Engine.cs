// Plain stand-in for the Unity engine's services (Input, Time, Screen, Camera, Application,
// PlayerPrefs, Debug), not the real UnityEngine: the host sets the input and the screen.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Escape = 27 }
	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android, LinuxPlayer }
	public enum SystemLanguage { English, German, French, Polish, Japanese, Korean }

	// Down and Up are true for the one frame in which the host's state changed.
	public static class Input {
		public static Vector3 mousePosition;
		static bool button, buttonBefore;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();

		internal static void Latch() {
			buttonBefore = button;
			button = Host.mouseButton;
			keysBefore = keys;
			keys = new HashSet<KeyCode>(Host.keys);
		}
		internal static void Clear() {
			mousePosition = Vector3.zero;
			button = buttonBefore = false;
			keys.Clear();
			keysBefore.Clear();
		}

		public static bool GetMouseButton(int button) { return button == 0 && Input.button; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Input.button && !buttonBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !Input.button && buttonBefore; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
		public static float GetAxisRaw(string axisName) {
			float value;
			return Host.axes.TryGetValue(axisName, out value) ? value : 0f;
		}
	}

	// Each frame is one fixed step of 0.02 seconds, scaled by timeScale.
	public static class Time {
		public static float timeScale = 1f;
		public static float time { get; internal set; }
		public static float fixedTime { get { return time; } }
		public static float deltaTime { get { return fixedDeltaTime * timeScale; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public float far = 1000f;

		// The camera of the active object tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject go in Host.objects)
					if (go.tag == "MainCamera" && Host.Live(go) && go.camera != null)
						return go.camera;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		// From the camera along its view, spread by the field of view over the screen.
		public Ray ScreenPointToRay(Vector3 position) {
			float tan = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float x = (position.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height;
			float y = (position.y / Screen.height * 2f - 1f) * tan;
			return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1f)));
		}
	}

	// A load ends the scene at the end of the frame; the host builds the named one.
	public static class Application {
		public static string loadedLevelName = "";
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;
		public static bool isLoadingLevel { get { return Host.pendingLevel != null; } }

		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void OpenURL(string url) {
			Host.opened.Add(url);
			Console.WriteLine("OpenURL " + url);
		}
		public static void Quit() {
			Host.quit = true;
			Console.WriteLine("Quit");
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) {
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
