// Stand-in for Unity 4's static services as the game's scripts use them: Screen, Input, GUI,
// Application, Resources, Debug and PlayerPrefs (kept in PlayerPrefs.txt beside the running program).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Screen {
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static int sleepTimeout { get; set; }
	}

	public sealed class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// What the host set for this frame: a key down, a mouse press or release at a point.
	public static class Input {
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool mouseDown, mouseUp;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return 0; } }

		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static Touch GetTouch (int index) { return new Touch(); }

		internal static void Clear () {
			keysDown.Clear();
			mouseDown = mouseUp = false;
		}
	}

	// Nothing is drawn; a button is pressed when this frame's release falls in its rect (GUI origin top-left).
	public static class GUI {
		public static GUISkin skin { get; set; }
		public static Color color = new Color(1, 1, 1, 1);

		public static void DrawTexture (Rect position, Texture image) {}

		public static bool Button (Rect position, string text) {
			return Input.mouseUp && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class Application {
		internal static string levelToLoad;

		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame, as in Unity.
		public static void LoadLevel (string name) {
			levelToLoad = name;
		}

		public static void OpenURL (string url) {
			Host.urls.Add(url);
		}
	}

	// Finds the placeholder art copied to the output's Resources/ folder.
	public static class Resources {
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load (string path) {
			Object asset;
			if(loaded.TryGetValue(path, out asset)) return asset;
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if(File.Exists(file + ".png")) asset = new Texture(0, 0);
			else if(File.Exists(file + ".guiskin")) asset = new GUISkin();
			else if(File.Exists(file + ".prefab")) asset = new GameObject(name, false);
			else return null;
			asset.name = name;
			loaded[path] = asset;
			return asset;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.Error.WriteLine(message);
		}
	}

	// A line a value, tab-separated: "int" or "string", the key, the value. Read at first use, written at each change.
	public static class PlayerPrefs {
		static readonly string file = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");
		static readonly Dictionary<string, object> prefs = Load();

		public static void SetInt (string key, int value) { prefs[key] = value; Save(); }
		public static void SetString (string key, string value) { prefs[key] = value; Save(); }
		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll () { prefs.Clear(); Save(); }

		static Dictionary<string, object> Load () {
			Dictionary<string, object> loaded = new Dictionary<string, object>();
			if(!File.Exists(file)) return loaded;
			foreach(string line in File.ReadAllLines(file)) {
				string[] parts = line.Split(new char[] {'\t'}, 3);
				loaded[parts[1]] = parts[0] == "int" ? (object)int.Parse(parts[2]) : parts[2];
			}
			return loaded;
		}

		static void Save () {
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, object> pref in prefs) lines.Add((pref.Value is int ? "int" : "string") + "\t" + pref.Key + "\t" + pref.Value);
			File.WriteAllLines(file, lines);
		}

		public static int GetInt (string key, int defaultValue = 0) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString (string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is string ? (string)value : "";
		}
	}
}
