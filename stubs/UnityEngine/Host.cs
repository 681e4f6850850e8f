// Host-facing part of the engine stand-in, the members Unity has not: the scene's objects, one frame
// of the game loop (Start, FixedUpdate, Update, Invoke and coroutines, LateUpdate, OnGUI, then the
// level load), the next frame's input, the Android activity's record and answers, the clip an
// animation plays, and a reset (PlayerPrefs stay, as they do on the device between launches).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public const float Step = 1f / 32;

		public static readonly List<string> calls = new List<string>();
		public static readonly List<string> urls = new List<string>();
		public static readonly Dictionary<string, string> answers = new Dictionary<string, string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		static readonly List<Timer> coroutines = new List<Timer>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static float time;
		static bool laying;

		internal class Timer {
			internal readonly MonoBehaviour owner;
			internal readonly string method;
			internal readonly IEnumerator routine;
			internal float due;

			internal Timer (MonoBehaviour owner, string method, IEnumerator routine, float due) {
				this.owner = owner;
				this.method = method;
				this.routine = routine;
				this.due = due;
			}
		}

		public static void Reset () {
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			calls.Clear();
			urls.Clear();
			answers.Clear();
			Input.Clear();
			Random.seed = 0;
			time = 0;
			Application.levelToLoad = null;
			Application.loadedLevelName = null;
		}

		public static void KeyDown (KeyCode key) {
			Input.keysDown.Add(key);
		}

		// A mouse press or release at a screen point (origin bottom-left, as Input.mousePosition).
		public static void Press (float x, float y) {
			Input.mouseDown = true;
			Input.mousePosition = new Vector3(x, y, 0);
		}

		public static void Release (float x, float y) {
			Input.mouseUp = true;
			Input.mousePosition = new Vector3(x, y, 0);
		}

		// The clip last played and not stopped, or null.
		public static string Clip (Animation animation) {
			return animation.playing;
		}

		public static void Wait (float seconds) {
			for(float t = 0; t < seconds; t += Step) Frame(Step);
		}

		public static void Frame (float deltaTime = Step) {
			time += deltaTime;
			Time.deltaTime = deltaTime;
			foreach(MonoBehaviour b in Scripts()) {
				if(b.awoken && !b.started && Runs(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			Each("FixedUpdate");
			Each("Update");
			foreach(Timer t in invokes.ToArray()) {
				if(t.due > time) continue;
				invokes.Remove(t);
				Call(t.owner, t.method);
			}
			foreach(Timer t in coroutines.ToArray()) {
				if(t.due > time) continue;
				coroutines.Remove(t);
				Resume(t);
			}
			Each("LateUpdate");
			Each("OnGUI");
			Input.Clear();
			string level = Application.levelToLoad;
			Application.levelToLoad = null;
			if(level != null) Load(level);
		}

		// Every object not kept by DontDestroyOnLoad goes, with its invokes and coroutines.
		static void Load (string level) {
			foreach(GameObject go in objects.ToArray()) {
				Transform root = go.transform;
				while(root.parent != null) root = root.parent;
				if(root.gameObject.keptOnLoad) continue;
				go.destroyed = true;
				objects.Remove(go);
			}
			invokes.RemoveAll(t => t.owner.gameObject.destroyed);
			coroutines.RemoveAll(t => t.owner.gameObject.destroyed);
			Application.loadedLevelName = level;
			laying = true;
			Scenes.Lay(level);
			laying = false;
			foreach(GameObject go in objects.ToArray()) Wake(go);
		}

		// Awake for the scripts of an active object and its children, once the scene is laid out.
		internal static void Wake (GameObject go) {
			if(laying || !go.activeInHierarchy) return;
			foreach(Component c in go.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if(b == null || b.awoken) continue;
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach(Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void Resume (Timer t) {
			try {
				if(!t.routine.MoveNext()) return;
			} catch(System.Exception e) {
				Debug.Log(e);
				return;
			}
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.due = time + (wait != null ? wait.seconds : 0);
			coroutines.Add(t);
		}

		static List<MonoBehaviour> Scripts () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach(GameObject go in objects) {
				foreach(Component c in go.components) {
					if(c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
				}
			}
			return scripts;
		}

		static bool Runs (MonoBehaviour b) {
			return b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}

		static void Each (string message) {
			foreach(MonoBehaviour b in Scripts()) {
				if(b.started && Runs(b)) Call(b, message);
			}
		}

		// Calls a script's method by name, public or not; an exception is logged, as Unity does.
		internal static object Call (MonoBehaviour b, string name) {
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if(!methods.TryGetValue(key, out m)) {
				m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				methods[key] = m;
			}
			if(m == null) return null;
			try {
				return m.Invoke(b, null);
			} catch(TargetInvocationException e) {
				Debug.Log(e.InnerException);
				return null;
			}
		}
	}
}
