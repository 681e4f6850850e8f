// The start: plays Unity's part for the game's scripts. Lays out Scene_Boot and runs it, goes on from
// Scene_Splash to Scene_MainMenu (the splash's own timer is not in the sources), then reads one command
// a line from standard input, runs a frame after each (and one more when a scene loaded, for its Start),
// and prints what the screen shows. `set` plays the car, customer and score scripts, which are not in
// the sources, for their Controller_StaticValues values (never money).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

static class Program {

	static readonly string[] settable = {"carSpeed", "currentWave", "currentDirection", "highScore", "totalDistance", "totalCrash", "totalDelivery"};

	static void Main () {
		Host.Reset();
		Application.LoadLevel("Scene_Boot");
		while(Application.loadedLevelName != "Scene_Splash") Host.Frame();
		Host.Wait(1);
		Application.LoadLevel("Scene_MainMenu");
		Host.Frame();
		Host.Frame();
		Show();
		string line;
		while((line = Console.ReadLine()) != null) {
			string[] words = line.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0) continue;
			Console.WriteLine();
			Console.WriteLine("> " + line.Trim());
			string scene = Application.loadedLevelName;
			Run(words);
			if(Application.loadedLevelName != scene) Host.Frame();
			Show();
		}
	}

	static void Run (string[] words) {
		switch(words[0]) {
		case "key":
			Host.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			Host.Frame();
			break;
		case "swipe":
			Touch(400, 240, 400 + Number(words[1]), 240);
			break;
		case "tap":
			Touch(Number(words[1]), Number(words[2]), Number(words[1]), Number(words[2]));
			break;
		case "hit":
			GameObject target = GameObject.Find(words[1]);
			if(target == null) Console.WriteLine("nothing named " + words[1]);
			else if(target.collider == null || target.collider.enabled) target.SendMessage("OnTriggerEnter", GameObject.Find("Car").transform.Find("Body").collider);
			Host.Frame();
			break;
		case "wait":
			Host.Wait(Number(words[1]));
			break;
		case "set":
			if(Array.IndexOf(settable, words[1]) < 0) {
				Console.WriteLine("set takes only " + string.Join(", ", settable) + ": money comes from play and the coin store");
				break;
			}
			FieldInfo field = typeof(Controller_StaticValues).GetField(words[1]);
			field.SetValue(null, Convert.ChangeType(Number(words[2]), field.FieldType));
			Host.Frame();
			break;
		case "answer":
			Host.answers[words[1]] = words[2];
			Host.Frame();
			break;
		default:
			Press(words[0], words.Length > 1 ? (object)int.Parse(words[1]) : null);
			Host.Frame();
			break;
		}
	}

	static float Number (string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// A press, a release a frame later, and a frame for the screen to answer it.
	static void Touch (float x0, float y0, float x1, float y1) {
		Host.Press(x0, y0);
		Host.Frame();
		Host.Release(x1, y1);
		Host.Frame();
		Host.Frame();
	}

	// As the NGUI button wired to it does: the public method on the active script that has it.
	static void Press (string method, object value) {
		foreach(UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour))) {
			MonoBehaviour script = (MonoBehaviour)o;
			if(script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) == null) continue;
			script.gameObject.SendMessage(method, value);
			return;
		}
		Console.WriteLine("no active script has " + method);
	}

	static void Show () {
		Console.WriteLine("scene: " + Application.loadedLevelName);
		GameObject ui = GameObject.Find("UI Root");
		if(ui != null) Console.WriteLine("ui: " + Children(ui.transform));
		if(gamelogic_engine.is_show_prompt) {
			gamelogic_engine engine = GameObject.Find("gamelogic_engine").GetComponent<gamelogic_engine>();
			Console.WriteLine("gui: exit prompt [Exit] [Rate us] [Back] [" + engine.games.name + "]");
		}
		List<string> world = new List<string>();
		GameObject car = GameObject.Find("Car");
		if(car != null) world.Add("Car" + Marks(car) + "(" + Children(car.transform) + ")");
		foreach(string name in new string[] {"lady", "beacon_PickUp", "beacon_Destination", "TimeBonus"}) {
			GameObject go = GameObject.Find(name);
			if(go != null && (go.renderer == null || go.renderer.enabled)) world.Add(name + Marks(go) + " " + go.transform.position);
		}
		foreach(UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform))) {
			if(o.name.EndsWith("(Clone)")) world.Add(o.name + " " + ((Transform)o).position);
		}
		GameObject pickDrop = GameObject.Find("Controller_PickDrop");
		if(pickDrop != null) {
			Controller_PickDrop points = pickDrop.GetComponent<Controller_PickDrop>();
			world.Add("pick points " + points.PickPointLeft() + ", drop points " + points.DropPointLeft());
			world.Add("game time " + Controller_StaticValues.currentTime + " s, round time limit " + Controller_StaticValues.currentRound_TimeLimit + " s");
		}
		if(world.Count > 0) Console.WriteLine("world: " + string.Join(", ", world));
		AudioSource music = GameObject.Find("Controller_StaticValues").audio;
		Console.WriteLine("music: " + (music.isPlaying ? "playing" : "stopped") + (music.mute ? ", muted" : ", not muted") + ", volume " + music.volume.ToString(CultureInfo.InvariantCulture));
		Console.WriteLine("money: " + Controller_StaticValues.currentMoney);
		if(Host.calls.Count > 0) Console.WriteLine("calls: " + Calls());
		if(Host.urls.Count > 0) Console.WriteLine("urls: " + string.Join(", ", Host.urls));
		Host.calls.Clear();
		Host.urls.Clear();
	}

	// The calls in order, a call repeated in a row given once with its count.
	static string Calls () {
		List<string> calls = new List<string>();
		for(int i = 0, n; i < Host.calls.Count; i += n) {
			for(n = 1; i + n < Host.calls.Count && Host.calls[i + n] == Host.calls[i]; n++) {}
			calls.Add(n > 1 ? Host.calls[i] + " x" + n : Host.calls[i]);
		}
		return string.Join(", ", calls);
	}

	// What a job changed on an object: the clip it plays, its texture, its scale, its rotation, its collider off.
	static string Marks (GameObject go) {
		string marks = "";
		string clip = go.animation != null ? Host.Clip(go.animation) : null;
		if(clip != null) marks += "{" + clip + "}";
		Texture texture = go.renderer != null ? go.renderer.materials[0].GetTexture("_MainTex") : null;
		if(texture != null) marks += "<" + texture.name + ">";
		float scale = go.transform.localScale.x;
		if(scale != 1 && scale != 0) marks += " x" + scale.ToString(CultureInfo.InvariantCulture);
		if(!go.transform.eulerAngles.Equals(Vector3.zero)) marks += " @" + go.transform.eulerAngles;
		if(go.collider != null && !go.collider.enabled) marks += " off";
		return marks;
	}

	// The active objects below t that show (not scaled to zero, sprite enabled), with their marks: sprite names in [], fills in %, label texts in quotes.
	static string Children (Transform t) {
		List<string> shown = new List<string>();
		for(int i = 0; i < t.childCount; i++) {
			GameObject go = t.GetChild(i).gameObject;
			UISprite sprite = go.GetComponent<UISprite>();
			UILabel label = go.GetComponent<UILabel>();
			if(!go.activeSelf || go.transform.localScale.x == 0 || (sprite != null && !sprite.enabled)) continue;
			string item = go.name + Marks(go);
			if(sprite != null && sprite.spriteName != null) item += "[" + sprite.spriteName + "]";
			if(sprite != null && sprite.fillAmount < 1) item += " " + Math.Round(sprite.fillAmount * 100) + "%";
			if(label != null && label.text != "") item += " \"" + label.text + "\"";
			string children = Children(go.transform);
			if(children != "") item += "(" + children + ")";
			shown.Add(item);
		}
		return string.Join(" ", shown);
	}
}
