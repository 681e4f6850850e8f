using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps static state: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, through stubs/Scenes.cs.
static class Play {
	static Dictionary<FieldInfo, object> statics;

	// A new start of the app: the game's statics as at first start, the stand-in reset, saved prefs kept;
	// Scene_Boot laid out and awake.
	public static void Launch () {
		// The snapshot is taken on the first launch only, before any test has changed a static, so
		// every later launch restores first-start values.
		if(statics == null) {
			statics = new Dictionary<FieldInfo, object>();
			foreach(System.Type type in typeof(Controller_StaticValues).Assembly.GetTypes()) {
				if(type.Namespace != null) continue;
				foreach(FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					// Constants and readonly fields are skipped, since they cannot be set back.
					if(!f.IsLiteral && !f.IsInitOnly) statics[f] = f.GetValue(null);
				}
			}
		}
		foreach(KeyValuePair<FieldInfo, object> f in statics) f.Key.SetValue(null, f.Value);
		Host.Reset();
		Application.LoadLevel("Scene_Boot");
		// One frame runs so the boot scene's objects wake.
		Host.Frame();
	}

	// A first launch: nothing saved.
	public static void Boot () {
		PlayerPrefs.DeleteAll();
		Launch();
	}

	public static void Go (string scene) {
		Application.LoadLevel(scene);
		Host.Frame();
		Host.Frame();
	}

	public static T Script<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// GameObject.Find sees active objects only, so an inactive object counts as not shown.
	/// </summary>
	public static bool Shown (string path) {
		return GameObject.Find(path) != null;
	}

	/// <summary>
	/// The path needs a '/', or Substring throws. The root must be active, but Transform.Find also
	/// reaches inactive children below it.
	/// </summary>
	public static Transform Find (string path) {
		int root = path.IndexOf('/');
		return GameObject.Find(path.Substring(0, root)).transform.Find(path.Substring(root + 1));
	}
}
