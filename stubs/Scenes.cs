// Stand-in for the game's Unity scene files, which are not in the sources: lays out, per scene name,
// just the objects and components that the scripts look up, with the public fields the scenes wire.
// Scene_Splash and StoreScene (the in-app coin store, which is billing) load empty.
using UnityEngine;

public static class Scenes {

	public static void Lay (string scene) {
		switch(scene) {
		case "Scene_Boot": Boot(); break;
		case "Scene_MainMenu": MainMenu(); break;
		case "Scene_Garage": Garage(); break;
		case "Scene_Game": Game(); break;
		}
	}

	// The object at the path, made with its parents where missing, with the components given.
	static GameObject Add (string path, params System.Type[] components) {
		Transform t = null;
		foreach(string part in path.Split('/')) {
			GameObject root = t == null ? GameObject.Find(part) : null;
			Transform found = t != null ? t.Find(part) : root != null && root.transform.parent == null ? root.transform : null;
			if(found == null) {
				found = new GameObject(part).transform;
				found.parent = t;
			}
			t = found;
		}
		foreach(System.Type c in components) t.gameObject.AddComponent(c);
		return t.gameObject;
	}

	static Texture Blank (string name) {
		Texture texture = new Texture(100, 50);
		texture.name = name;
		return texture;
	}

	static void Boot () {
		gamelogic_engine engine = Add("gamelogic_engine", typeof(gamelogic_engine)).GetComponent<gamelogic_engine>();
		engine.txt_bg = Blank("txt_bg");
		engine.txt_back = Blank("txt_back");
		engine.txt_exit = Blank("txt_exit");
		engine._txt_rateus = Blank("txt_rateus");
		engine.txt_exit_text = Blank("txt_exit_text");
		engine.more_games = Blank("more_games");
		engine.download_games = Blank("download_games");
		engine.games = Blank("games");
		engine.game_bg = Blank("game_bg");
		Add("Controller_StaticValues", typeof(AudioSource), typeof(Controller_StaticValues), typeof(Controller_NonDestructible)).audio.Play();
	}

	static void MainMenu () {
		Add("Controller_MainMenu", typeof(Controller_MainMenu));
		Add("Controller_AchieManager", typeof(Controller_AchieManager));
		string buttons = "UI Root/MainMenu/Butons_MainMenu/";
		Add(buttons + "Button_Current", typeof(UISprite), typeof(Animation));
		for(int i = 1; i < 7; i++) Add(buttons + "Button_Current/Detail_" + i, typeof(UISprite));
		Add(buttons + "Button_Prev", typeof(UISprite));
		Add(buttons + "Button_Next", typeof(UISprite));
		Add("UI Root/AboutMenu");
		Add("UI Root/HelpMenu");
		Add("UI Root/LoadingMenu", typeof(Controller_RotateButton));
		Add("UI Root/Achievment/Detail", typeof(UILabel));
		for(int i = 1; i < 17; i++) Add("UI Root/Achievment/Achieve_" + i + "/Background");
		for(int i = 1; i < 10; i++) Add("UI Root/LicenseMenu/Lic_" + i + "/Background");
		Add("UI Root/privacy_policy_prompt/Draggable/LagPosition/DragTilt/Panel/Quest Log/Scroll Bar", typeof(UIScrollBar));
	}

	static void Garage () {
		GameObject car = Add("Car");
		Add("Car/Body", typeof(Renderer));
		Add("Car/FR_Wheel", typeof(Renderer), typeof(Controller_RotateTyre));
		Add("Controller_Garage", typeof(Controller_Garage)).GetComponent<Controller_Garage>().car = car;
		Add("UI Root/Prompt_Buy/itemCost/Label", typeof(UILabel));
		Add("UI Root/Prompt_Buy/inAccount/Label", typeof(UILabel));
		foreach(string options in new string[] {"TopSpeed", "Textures", "Steer", "Repair", "Tyre"}) {
			Add("UI Root/Options_" + options, typeof(Animation));
			for(int i = 1; i < 5; i++) {
				string option = "UI Root/Options_" + options + "/Button_Option_" + i;
				Add(option, typeof(Collider));
				Add(option + "/IsLocked");
				Add(option + "/IsSelected");
			}
		}
		foreach(string handle in new string[] {"TopSpeed", "Texture", "Steer", "Repair", "Tyre"}) {
			Add("UI Root/Background/Button_Handle" + handle, typeof(Collider));
			Add("UI Root/Background/Button_Handle" + handle + "/CurrentValue/Meter", typeof(UISprite));
		}
		Add("UI Root/Background/Button_Exit", typeof(Collider));
	}

	static void Game () {
		Controller_GUIController gui = Add("Controller_GUIController", typeof(Controller_GUIController)).GetComponent<Controller_GUIController>();
		Add("Controller_Message", typeof(Controller_Message));
		Controller_PickDrop pickDrop = Add("Controller_PickDrop", typeof(Controller_PickDrop)).GetComponent<Controller_PickDrop>();
		Controller_PositionFinder finder = Add("Controller_PositionFinder", typeof(Controller_PositionFinder)).GetComponent<Controller_PositionFinder>();
		finder.lady = Add("lady", typeof(Renderer));
		finder.tex_1 = Blank("tex_1");
		finder.tex_2 = Blank("tex_2");
		Add("beacon_PickUp");
		Add("beacon_Destination");

		int[] groupPoints = {3, 3, 5, 3, 7, 6, 5, 5, 4, 7, 7, 5};
		for(int g = 0; g < groupPoints.Length; g++) {
			for(int i = 0; i < groupPoints[g]; i++) Add("Points_" + g + "/Point_" + i).transform.position = new Vector3(100 * g + 10 * i, 5, 10 * g + i);
		}
		pickDrop.shortRangePickPoints = Points("PickPoints/Short_", 1, 9);
		pickDrop.midRangePickPoints = Points("PickPoints/Mid_", 1, 11);
		pickDrop.longRangePickPoints = Points("PickPoints/Long_", 1, 12);
		pickDrop.shortRangeDropPoints = Points("DropPoints/", 1, 9);
		pickDrop.midRangeDropPoints = Points("DropPoints/", 1001, 11);
		pickDrop.longRangeDropPoints = Points("DropPoints/", 2001, 12);

		Add("TimeBonus", typeof(Collider), typeof(Renderer), typeof(Controller_TimeBonus_OnRoad)).transform.position = new Vector3(30, 0, 40);
		Add("Car", typeof(Rigidbody));
		Add("Car/Body", typeof(Collider));

		string play = "UI Root/GamePlay/";
		Add(play + "Stat", typeof(Animation));
		Add(play + "Stat/header", typeof(UILabel));
		Add(play + "Stat/data", typeof(UILabel));
		gui.speed_leftBar = Add(play + "Speed_LeftBar", typeof(UISprite)).GetComponent<UISprite>();
		gui.speed_rightBar = Add(play + "Speed_RightBar", typeof(UISprite)).GetComponent<UISprite>();
		gui.touchControl = Add(play + "TouchControl");
		gui.handBrake = Add(play + "HandBrake");
		gui.handBrake_Mid = Add(play + "HandBrake_Mid");
		gui.bonusButton = Add(play + "BonusButton");
		gui.accelerator = Add(play + "Accelerator");
		gui.brake = Add(play + "Brake");
		gui.showStat = Add(play + "Stat");
		for(int i = 1; i < 3; i++) {
			Add("UI Root/GamePause/Background_Pause/control_" + i + "/isSelected");
			Add("UI Root/menu_ControlOption/Control_Option/control_" + i + "/isSelected");
		}
		Add("UI Root/GameOver");
		Add("UI Root/menu_ControlOption/Control_Option/Button_DontShowAgain/tickMark");
		for(int i = 1; i < 10; i++) Add("UI Root/menu_ControlOption/FareOption/fare_" + i + "/isSelected");
		Add("UI Root/MessageCentre/Sprite_LowerMessage", typeof(Animation));
		Add("UI Root/MessageCentre/Sprite_LowerMessage/message", typeof(UILabel));

		gui.tutorialParent = Add("UI Root/Tutorial");
		gui.tutorial_1 = Add("UI Root/Tutorial/tutorial_1");
		gui.tutorial_2 = Add("UI Root/Tutorial/tutorial_2");
		gui.tutorial_3 = Add("UI Root/Tutorial/tutorial_3");
		gui.tutorial_4 = Add("UI Root/Tutorial/tutorial_4");
		gui.tutorial_5 = Add("UI Root/Tutorial/tutorial_5");
		gui.tutorial_6 = Add("UI Root/Tutorial/tutorial_6");
		gui.tutorial_7 = Add("UI Root/Tutorial/tutorial_7");
		gui.tutorial_8 = Add("UI Root/Tutorial/tutorial_8");
		gui.tutorial_Back = Add("UI Root/Tutorial/Back");
		gui.tutorial_Next = Add("UI Root/Tutorial/Next");
	}

	// count points named from first on, under the path's parent.
	static Transform[] Points (string path, int first, int count) {
		Transform[] points = new Transform[count];
		for(int i = 0; i < count; i++) points[i] = Add(path + (first + i)).transform;
		return points;
	}
}
