// Stand-in for the Unity engine, not the engine: time, input, screen, application, preferences
// and the immediate-mode GUI, as the game's scripts use them, on this machine with no phone.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		/// <summary>One frame is 1/60 s, scaled.</summary>
		public static float deltaTime { get { return timeScale / 60f; } }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Input {
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		/// <summary>Set by the host: the fingers on the screen, origin bottom-left.</summary>
		public static Touch[] touches = new Touch[0];
		public static readonly Gyroscope gyro = new Gyroscope();
		public static bool GetKeyDown(KeyCode key){ return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key){ return up.Contains(key); }
		/// <summary>Host side: the key goes down, or up, in the next frame.</summary>
		public static void Press(KeyCode key){ down.Add(key); }
		public static void Release(KeyCode key){ up.Add(key); }
		internal static void NextFrame(){ down.Clear(); up.Clear(); }
	}

	public class Gyroscope {
		public bool enabled;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class SystemInfo {
		/// <summary>No gyroscope here.</summary>
		public static readonly bool supportsGyroscope = false;
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer }

	public static class Application {
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static void Quit(){
			System.Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}
		public static void OpenURL(string url){ System.Console.WriteLine("OpenURL: " + url); }
		/// <summary>Loads the registered scene at the end of the frame.</summary>
		public static void LoadLevel(string name){ Engine.pendingLoad = name; }
		public static void LoadLevel(int index){ Engine.pendingLoad = index; }
	}

	/// <summary>Kept in memory for the program's run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key){ return ints.TryGetValue(key, out var value) ? value : 0; }
		public static void SetInt(string key, int value){ ints[key] = value; }
		public static void Save(){ }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	/// <summary>The host prints the text drawn in a frame when it differs from the last frame's.</summary>
	public static class GUI {
		internal static readonly List<string> drawn = new List<string>();
		public static void Label(Rect position, string text, GUIStyle style){ drawn.Add(text); }
	}

	public class GUIStyle {
		public int fontSize;
	}

	public enum AndroidActivityIndicatorStyle { Large }

	/// <summary>No phone here: there is no activity indicator to show.</summary>
	public static class Handheld {
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style){ }
		public static void StartActivityIndicator(){ }
		public static void StopActivityIndicator(){ }
	}
}
