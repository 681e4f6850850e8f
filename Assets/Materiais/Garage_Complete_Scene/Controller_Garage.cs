/*
 * Runs the garage screen, where the player picks or buys one of four levels in each of five
 * upgrade groups: top speed, body texture, steering, repair and tyre. Awake loads the unlock flags
 * and chosen indexes from PlayerPrefs, or saves the defaults on a first run. Start finds the UI
 * panels and draws each group through its SetInitial method, which also pushes the chosen values
 * into Controller_StaticValues. Clicking a locked option records which item is for sale, shows the
 * buy prompt and disables the colliders of the active screen. Clicked_Buy charges the money,
 * unlocks the item, saves it and restores input. currentScene decides which panel Activate,
 * Deactivate and MakeGo act on.
 */
using UnityEngine;

public class Controller_Garage : MonoBehaviour {
	
	//Screens
	private const byte MAIN_SCREEN = 1;
	private const byte TOP_SPEED_OPTIONS = 2;
	private const byte TEXTURE_OPTIONS = 3;
	private const byte STEER_OPTIONS = 4;
	private const byte REPAIR_OPTIONS = 5;
	private const byte TYRE_OPTIONS = 6;
	/// <summary>
	/// Marks that no screen is set; the switches in Activate, Deactivate and MakeGo have no case
	/// for it, so they do nothing.
	/// </summary>
	private const byte NONE = 99;
	
	
	//Items
	private const byte CAT_SPEED_ITEM_0 = 1;
	private const byte CAT_SPEED_ITEM_1 = 2;
	private const byte CAT_SPEED_ITEM_2 = 3;
	private const byte CAT_SPEED_ITEM_3 = 4;
	
	private const byte CAT_TEXTURE_ITEM_0 = 5;
	private const byte CAT_TEXTURE_ITEM_1 = 6;
	private const byte CAT_TEXTURE_ITEM_2 = 7;
	private const byte CAT_TEXTURE_ITEM_3 = 8;
	
	private const byte CAT_STEER_ITEM_0 = 9;
	private const byte CAT_STEER_ITEM_1 = 10;
	private const byte CAT_STEER_ITEM_2 = 11;
	private const byte CAT_STEER_ITEM_3 = 12;
	
	private const byte CAT_REPAIR_ITEM_0 = 13;
	private const byte CAT_REPAIR_ITEM_1 = 14;
	private const byte CAT_REPAIR_ITEM_2 = 15;
	private const byte CAT_REPAIR_ITEM_3 = 16;
	
	private const byte CAT_TYRE_ITEM_0 = 17;
	private const byte CAT_TYRE_ITEM_1 = 18;
	private const byte CAT_TYRE_ITEM_2 = 19;
	private const byte CAT_TYRE_ITEM_3 = 20;
		
	/// <summary>
	/// Stays NONE until Start sets MAIN_SCREEN; the option clicks change it before SetBuyPrompt
	/// runs, so Deactivate targets the panel that is showing.
	/// </summary>
	private byte currentScene = NONE;
	
	//OPTIONS VARS
	private int speed_CurrentSelected = 0;
	private int texture_CurrentSelected = 0;
	private int steer_CurrentSelected = 0;
	private int repair_CurrentSelected = 0;
	private int tyre_CurrentSelected = 0;
	
	
	/// <summary>
	/// One flag per option: 1 means unlocked, 0 locked. Awake sets index 0 to 1 so the first option
	/// is always usable. GetPrefabs may replace these arrays with the saved ones.
	/// </summary>
	private int[] speed_TotalUnlocked = new int[4];
	private int[] texture_TotalUnlocked = new int[4];
	private int[] steer_TotalUnlocked = new int[4];
	private int[] repair_TotalUnlocked = new int[4];
	private int[] tyre_TotalUnlocked = new int[4];
	
	
	//OBJECTS
	private GameObject Options_TopSpeed;
	private GameObject Options_Textures;
	private GameObject Options_Steer;
	private GameObject Options_Repair;
	private GameObject Options_Tyre;
	private GameObject Prompt_Buy;
	

	//PROMPT BUY
	private byte itemToBuy = NONE;
	private int	inAccount = 1000;
	/// <summary>
	/// Price of the item in the prompt; SetBuyPrompt overwrites it each time, and Clicked_Buy
	/// compares it with the current money.
	/// </summary>
	private int currentCost = 1000;


	//CAR PUBLIC VARS
	public GameObject car;
	public float rotSpeed;
    
	
	void Awake(){
		// Marks this scene as loaded in the shared static state and clears the game state before
		// any garage data is read.
		Controller_StaticValues.currentLoadedScene = 2;
		Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_NOTHING;
		
		
		// Default unlocks: only option 0 in each group. These are saved as-is when nothing is
		// stored yet, or replaced by the stored arrays.
		speed_TotalUnlocked[0] = 1;
		speed_TotalUnlocked[1] = 0;
		speed_TotalUnlocked[2] = 0;
		speed_TotalUnlocked[3] = 0;
		
		texture_TotalUnlocked[0] = 1;
		texture_TotalUnlocked[1] = 0;
		texture_TotalUnlocked[2] = 0;
		texture_TotalUnlocked[3] = 0;
		
		steer_TotalUnlocked[0] = 1;
		steer_TotalUnlocked[1] = 0;
		steer_TotalUnlocked[2] = 0;
		steer_TotalUnlocked[3] = 0;
		
		repair_TotalUnlocked[0] = 1;
		repair_TotalUnlocked[1] = 0;
		repair_TotalUnlocked[2] = 0;
		repair_TotalUnlocked[3] = 0;
		
		tyre_TotalUnlocked[0] = 1;
		tyre_TotalUnlocked[1] = 0;
		tyre_TotalUnlocked[2] = 0;
		tyre_TotalUnlocked[3] = 0;
		
		// Must run after the defaults are set, because on a first run GetPrefabs saves these
		// arrays through SetPrefabs.
		GetPrefabs();
		
	}
	
	
	
	//INITIAL PREFABS
	void SetPrefabs(){
		PlayerPrefsX.SetIntArray("speed_TotalUnlocked", speed_TotalUnlocked);
		PlayerPrefsX.SetIntArray("texture_TotalUnlocked", texture_TotalUnlocked);
		PlayerPrefsX.SetIntArray("steer_TotalUnlocked", steer_TotalUnlocked);
		PlayerPrefsX.SetIntArray("repair_TotalUnlocked", repair_TotalUnlocked);
		PlayerPrefsX.SetIntArray("tyre_TotalUnlocked", tyre_TotalUnlocked);
		
		PlayerPrefs.SetInt("speed_CurrentSelected", speed_CurrentSelected);
		PlayerPrefs.SetInt("texture_CurrentSelected", texture_CurrentSelected);
		PlayerPrefs.SetInt("steer_CurrentSelected", steer_CurrentSelected);
		PlayerPrefs.SetInt("repair_CurrentSelected", repair_CurrentSelected);
		PlayerPrefs.SetInt("tyre_CurrentSelected", tyre_CurrentSelected);		
	}
	
	/// <summary>
	/// Presence of speed_CurrentSelected alone is taken to mean every key exists; all five arrays
	/// and five indexes are then read back, or otherwise the current defaults are written.
	/// </summary>
	void GetPrefabs(){
		if(PlayerPrefs.HasKey("speed_CurrentSelected")) {
			speed_TotalUnlocked = PlayerPrefsX.GetIntArray("speed_TotalUnlocked");
			texture_TotalUnlocked = PlayerPrefsX.GetIntArray("texture_TotalUnlocked");
			steer_TotalUnlocked = PlayerPrefsX.GetIntArray("steer_TotalUnlocked");
			repair_TotalUnlocked = PlayerPrefsX.GetIntArray("repair_TotalUnlocked");
			tyre_TotalUnlocked = PlayerPrefsX.GetIntArray("tyre_TotalUnlocked");
			
			
			speed_CurrentSelected = PlayerPrefs.GetInt("speed_CurrentSelected");
			texture_CurrentSelected = PlayerPrefs.GetInt("texture_CurrentSelected");
			steer_CurrentSelected = PlayerPrefs.GetInt("steer_CurrentSelected");
			repair_CurrentSelected = PlayerPrefs.GetInt("repair_CurrentSelected");
			tyre_CurrentSelected = PlayerPrefs.GetInt("tyre_CurrentSelected");			
		} else {
			SetPrefabs();
		}
	}
	
	
	// Use this for initialization
	void Start () {
		// GameObject.Find only finds active objects, so the prompt is looked up before it is
		// hidden here; Find would not reach it once it is inactive.
		Prompt_Buy = GameObject.Find("UI Root/Prompt_Buy");
		Options_TopSpeed = GameObject.Find("UI Root/Options_TopSpeed");
		Options_Textures = GameObject.Find("UI Root/Options_Textures");
		Options_Steer = GameObject.Find("UI Root/Options_Steer");
		Options_Repair = GameObject.Find("UI Root/Options_Repair");
		Options_Tyre = GameObject.Find("UI Root/Options_Tyre");
		NGUITools.SetActive(Prompt_Buy, false);
		
		// Switches from NONE to the main screen so later Activate and Deactivate calls have a
		// target; then every group's UI and static values are drawn from the loaded data.
		currentScene = MAIN_SCREEN;
		SetInitials();
	}
	
	// Update is called once per frame
	void Update () {
		// Escape slides out any open options panel and loads the main menu 0.5 seconds later,
		// which leaves time for the Options_Out animation.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			MakeGo();
			Invoke("LaunchMenu", 0.5f);
		}
	}


	void LaunchMenu(){
		Application.LoadLevel("Scene_MainMenu");
	}
	
	
	//INITIALIZE
	void SetInitials(){
		SetInitial_Speed();
		SetInitial_Texture();
		SetInitial_Steer();
		SetInitial_Repair();
		SetInitial_Tyre();
	}
	
	/// <summary>
	/// Hides the lock icon on each unlocked button, marks only the chosen button as selected, and
	/// sets the meter fill to 0.25 * (index + 1); index 2 gives 0.75. The switch then maps the
	/// index to a top speed of 80, 100, 120 or 150. An index outside 0..3 leaves the speed
	/// unchanged.
	/// </summary>
	void SetInitial_Speed(){
		Transform g = GameObject.Find("UI Root/Options_TopSpeed").transform;
		for(int i = 0; i < speed_TotalUnlocked.Length; i++) {
			// Lock icons are only ever hidden here, never shown again, since an unlock cannot be
			// undone in this class.
			if(speed_TotalUnlocked[i] == 1) {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsLocked").gameObject, false);
			}
			
			if(speed_CurrentSelected == i) {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsSelected").gameObject, true);
				GameObject.Find("UI Root/Background/Button_HandleTopSpeed/CurrentValue/Meter").transform.GetComponent<UISprite>().fillAmount = 0.25f*(i+1);
			} else {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsSelected").gameObject, false);
			}
			
		}
		
		switch (speed_CurrentSelected) {
		case 0:
			Controller_StaticValues.carSpeed_Top = 80.0f;
			break;
		case 1:
			Controller_StaticValues.carSpeed_Top = 100.0f;
			break;
		case 2:
			Controller_StaticValues.carSpeed_Top = 120.0f;
			break;
		case 3:
			Controller_StaticValues.carSpeed_Top = 150.0f;
			break;
		}
	}
	
	/// <summary>
	/// Works like SetInitial_Speed. For the chosen index it also stores carTexture and loads the
	/// texture at Resources path "Texture/car_" + (index + 1), so index 0 loads "Texture/car_1".
	/// That texture is set as _MainTex on the first material of Car/Body.
	/// </summary>
	void SetInitial_Texture(){
		Transform g = GameObject.Find("UI Root/Options_Textures").transform;
		for(int i = 0; i < texture_TotalUnlocked.Length; i++) {
			if(texture_TotalUnlocked[i] == 1) {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsLocked").gameObject, false);
			}
			
			if(texture_CurrentSelected == i) {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsSelected").gameObject, true);
				
				Controller_StaticValues.carTexture = i;
				GameObject.Find("UI Root/Background/Button_HandleTexture/CurrentValue/Meter").transform.GetComponent<UISprite>().fillAmount = 0.25f*(i+1);
				
				Texture myTexture = Resources.Load("Texture/car_"+(Controller_StaticValues.carTexture+1)) as Texture;
				// Reading renderer.materials gives this renderer its own material instances, so
				// only the body of this car is retextured.
				GameObject.Find("Car").transform.FindChild("Body").transform.renderer.materials[0].SetTexture("_MainTex",myTexture);
			} else {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsSelected").gameObject, false);
			}
			
		}
	}
	
	/// <summary>
	/// Same UI refresh as the speed group. The switch sets steer limits per index: 20/20 for index
	/// 0, then 21/15, 22/16 and 23/17. Because it runs after any values written by the
	/// Clicked_Steer handlers, these are the values left in Controller_StaticValues.
	/// </summary>
	void SetInitial_Steer(){
		Transform g = GameObject.Find("UI Root/Options_Steer").transform;
		for(int i = 0; i < steer_TotalUnlocked.Length; i++) {
			if(steer_TotalUnlocked[i] == 1) {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsLocked").gameObject, false);
			}
			
			if(steer_CurrentSelected == i) {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsSelected").gameObject, true);
				GameObject.Find("UI Root/Background/Button_HandleSteer/CurrentValue/Meter").transform.GetComponent<UISprite>().fillAmount = 0.25f*(i+1);
			} else {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsSelected").gameObject, false);
			}
			
		}
		
		switch (steer_CurrentSelected) {
		case 0:
			Controller_StaticValues.carSTEER_Max = 20f;
			Controller_StaticValues.carSTEER_Min = 20f;
			break;
		case 1:
			Controller_StaticValues.carSTEER_Max = 21f;
			Controller_StaticValues.carSTEER_Min = 15f;			
			break;
		case 2:
			Controller_StaticValues.carSTEER_Max = 22f;
			Controller_StaticValues.carSTEER_Min = 16f;			
			break;
		case 3:
			Controller_StaticValues.carSTEER_Max = 23f;
			Controller_StaticValues.carSTEER_Min = 17f;			
			break;
		}		
		
	}
	
	/// <summary>
	/// Only updates the lock, selection and meter UI; the repair choice sets no value in
	/// Controller_StaticValues here.
	/// </summary>
	void SetInitial_Repair(){
		Transform g = GameObject.Find("UI Root/Options_Repair").transform;
		for(int i = 0; i < repair_TotalUnlocked.Length; i++) {
			if(repair_TotalUnlocked[i] == 1) {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsLocked").gameObject, false);
			}
			
			if(repair_CurrentSelected == i) {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsSelected").gameObject, true);
				GameObject.Find("UI Root/Background/Button_HandleRepair/CurrentValue/Meter").transform.GetComponent<UISprite>().fillAmount = 0.25f*(i+1);
			} else {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsSelected").gameObject, false);
			}
			
		}	
	}
	
	/// <summary>
	/// For the chosen index it stores tyreTexture and loads "Texture/car_" + (index + 1), the same
	/// path scheme as the body.
	/// </summary>
	void SetInitial_Tyre(){
		Transform g = GameObject.Find("UI Root/Options_Tyre").transform;
		for(int i = 0; i < tyre_TotalUnlocked.Length; i++) {
			if(tyre_TotalUnlocked[i] == 1) {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsLocked").gameObject, false);
			}
			
			if(tyre_CurrentSelected == i) {
				Controller_StaticValues.tyreTexture = i;
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsSelected").gameObject, true);
				GameObject.Find("UI Root/Background/Button_HandleTyre/CurrentValue/Meter").transform.GetComponent<UISprite>().fillAmount = 0.25f*(i+1);
				
				Texture myTexture = Resources.Load("Texture/car_"+(Controller_StaticValues.tyreTexture+1)) as Texture;
				// sharedMaterial changes the material asset itself, so every renderer using that
				// material, not just FR_Wheel, shows the new texture.
				GameObject.Find("Car").transform.FindChild("FR_Wheel").transform.renderer.sharedMaterial.SetTexture("_MainTex",myTexture);
			} else {
				NGUITools.SetActive(g.FindChild("Button_Option_"+(i+1)).transform.Find("IsSelected").gameObject, false);
			}
			
		}	
	}
	
	
	/// <summary>
	/// Shows the prompt with the price and the player's current money, then disables the colliders
	/// of the screen named by currentScene. The caller must set itemToBuy and currentScene first.
	/// </summary>
	void SetBuyPrompt(int cost) {
		NGUITools.SetActive(Prompt_Buy, true);
		currentCost = cost;
		Prompt_Buy.transform.FindChild("itemCost/Label").transform.GetComponent<UILabel>().text = currentCost.ToString();
		Prompt_Buy.transform.FindChild("inAccount/Label").transform.GetComponent<UILabel>().text = Controller_StaticValues.currentMoney.ToString();
		
		Deactivate();
	}
	
	/// <summary>
	/// Dispatches on currentScene. With NONE no case matches and nothing is disabled.
	/// </summary>
	void Deactivate() {
		switch (currentScene) {
			case TOP_SPEED_OPTIONS:
				Deactivate_TopSpeed();
				break;
			case MAIN_SCREEN:
				Deactivate_MainScreen();
				break;
			case TEXTURE_OPTIONS:
				Deactivate_Texture();
				break;
			case STEER_OPTIONS:
				Deactivate_Steer();
				break;
			case REPAIR_OPTIONS:
				Deactivate_Repair();
				break;
			case TYRE_OPTIONS:
				Deactivate_Tyre();
				break;
		}
	}
	
	/// <summary>
	/// Mirror of Deactivate. It is used when the prompt closes and when an OK button returns to the
	/// main screen.
	/// </summary>
	void Activate() {
		switch (currentScene) {
			case TOP_SPEED_OPTIONS:
				Activate_TopSpeed();
				break;
			case MAIN_SCREEN:
				Activate_MainScreen();
				break;
			case TEXTURE_OPTIONS:
				Activate_Texture();
				break;
			case STEER_OPTIONS:
				Activate_Steer();
				break;
			case REPAIR_OPTIONS:
				Activate_Repair();
				break;
			case TYRE_OPTIONS:
				Activate_Tyre();
				break;
		}
	}
	
	
	/// <summary>
	/// Unlocks the given speed level, saves the array and redraws the group, then closes the
	/// prompt. Buying does not change the selection. Index 0 resets totalCarValue to 1; indexes 1
	/// to 3 add 1 to it. For example, buying levels 1 and 2 after a reset leaves it at 3.
	/// </summary>
	void BuySpeed(int item) {
		switch (item) {
			case 0:
				Controller_StaticValues.totalCarValue = 1;
				speed_TotalUnlocked[0] = 1;
				SetPrefab_Speed();
				break;
			case 1:
				Controller_StaticValues.totalCarValue = Controller_StaticValues.totalCarValue + 1;
				speed_TotalUnlocked[1] = 1;
				SetPrefab_Speed();
				break;
			case 2:
				speed_TotalUnlocked[2] = 1;
				Controller_StaticValues.totalCarValue = Controller_StaticValues.totalCarValue + 1;
				SetPrefab_Speed();
				break;
			case 3:
				speed_TotalUnlocked[3] = 1;
				Controller_StaticValues.totalCarValue  = Controller_StaticValues.totalCarValue + 1;
				SetPrefab_Speed();
				break;
		}
		// Redraws after the switch so the new unlock hides its lock icon. An index outside 0..3
		// still redraws and closes the prompt.
		SetInitial_Speed();
		HideBuyPrompt();
	}
	
	/// <summary>
	/// Unlock, save, redraw, close; unlike BuySpeed it does not touch totalCarValue. The steer,
	/// repair and tyre versions below follow the same steps.
	/// </summary>
	void BuyTexture(int item) {
		switch (item) {
			case 0:
				texture_TotalUnlocked[0] = 1;
				SetPrefab_Texture();
				break;
			case 1:
				texture_TotalUnlocked[1] = 1;
				SetPrefab_Texture();
				break;
			case 2:
				texture_TotalUnlocked[2] = 1;
				SetPrefab_Texture();
				break;
			case 3:
				texture_TotalUnlocked[3] = 1;
				SetPrefab_Texture();
				break;
		}
		SetInitial_Texture();
		HideBuyPrompt();
	}
	
	void BuySteer(int item) {
		switch (item) {
			case 0:
				steer_TotalUnlocked[0] = 1;
				SetPrefab_Steer();
				break;
			case 1:
				steer_TotalUnlocked[1] = 1;
				SetPrefab_Steer();
				break;
			case 2:
				steer_TotalUnlocked[2] = 1;
				SetPrefab_Steer();
				break;
			case 3:
				steer_TotalUnlocked[3] = 1;
				SetPrefab_Steer();
				break;
		}
		SetInitial_Steer();
		HideBuyPrompt();
	}
	
	void BuyRepair(int item) {
		switch (item) {
			case 0:
				repair_TotalUnlocked[0] = 1;
				SetPrefab_Repair();
				break;
			case 1:
				repair_TotalUnlocked[1] = 1;
				SetPrefab_Repair();
				break;
			case 2:
				repair_TotalUnlocked[2] = 1;
				SetPrefab_Repair();
				break;
			case 3:
				repair_TotalUnlocked[3] = 1;
				SetPrefab_Repair();
				break;
		}
		SetInitial_Repair();
		HideBuyPrompt();
	}
	
	void BuyTyre(int item) {
		switch (item) {
			case 0:
				tyre_TotalUnlocked[0] = 1;
				SetPrefab_Tyre();
				break;
			case 1:
				tyre_TotalUnlocked[1] = 1;
				SetPrefab_Tyre();
				break;
			case 2:
				tyre_TotalUnlocked[2] = 1;
				SetPrefab_Tyre();
				break;
			case 3:
				tyre_TotalUnlocked[3] = 1;
				SetPrefab_Tyre();
				break;
		}
		SetInitial_Tyre();
		HideBuyPrompt();
	}
	
	
	/// <summary>
	/// Closing the prompt re-enables the colliders of the screen in currentScene, which is the same
	/// screen SetBuyPrompt disabled.
	/// </summary>
	void HideBuyPrompt() {
		NGUITools.SetActive(Prompt_Buy, false);
		Activate();
	}
	
	
	
	//----------------------------------------------------------- 
	// CLICKED EVENTS 
	//----------------------------------------------------------- 	
	//-----------------------------------------------------------
	// CAT OPTION CLICKED
	//-----------------------------------------------------------
	public void Clicked_GetSpeedOptions(){
		if(currentScene != TOP_SPEED_OPTIONS) {
			SetInitial_Speed();
			MakeGo();
			Options_TopSpeed.animation.Play("Options_In");
			currentScene = TOP_SPEED_OPTIONS;
		}
	}
	
	public void Clicked_GetTextureOptions(){
		if(currentScene != TEXTURE_OPTIONS) {
			SetInitial_Texture();
			MakeGo();
			Options_Textures.animation.Play("Options_In");
			currentScene = TEXTURE_OPTIONS;
		}
	}
	
	public void Clicked_GetSteerOptions(){
		if(currentScene != STEER_OPTIONS) {
			SetInitial_Steer();
			MakeGo();
			Options_Steer.animation.Play("Options_In");
			currentScene = STEER_OPTIONS;
		}
	}
	
	public void Clicked_GetRepairOptions(){
		if(currentScene != REPAIR_OPTIONS) {
			SetInitial_Repair();
			MakeGo();
			Options_Repair.animation.Play("Options_In");
			currentScene = REPAIR_OPTIONS;
		}
	}
	
	public void Clicked_GetTyreOptions(){
		if(currentScene != TYRE_OPTIONS) {
			SetInitial_Tyre();
			MakeGo();
			Options_Tyre.animation.Play("Options_In");
			currentScene = TYRE_OPTIONS;
		}
	}
		
	
	
	/// <summary>
	/// Option 0 is unlocked by default, so it never opens the buy prompt. The redraw runs whether
	/// or not the selection changed.
	/// </summary>
	public void Clicked_Speed_0(){
		if(speed_TotalUnlocked[0] == 1) {
			speed_CurrentSelected = 0;
			SetPrefab_CurrentSelectedSpeed();
			// The same value that SetInitial_Speed writes for index 0 on the next line.
			Controller_StaticValues.carSpeed_Top = 80.0f;
		}
		SetInitial_Speed();
	}
	/// <summary>
	/// An unlocked level becomes selected and is saved. A locked one (flag 0) opens the prompt at
	/// 3000. A flag other than 0 or 1 does nothing. Levels 2 and 3 below treat any flag other than
	/// 1 as locked, at 8000 and 16000.
	/// </summary>
	public void Clicked_Speed_1(){
		if(speed_TotalUnlocked[1] == 1) {
			speed_CurrentSelected = 1;
			SetPrefab_CurrentSelectedSpeed();
			Controller_StaticValues.carSpeed_Top = 100.0f;
			SetInitial_Speed();			
		} else if(speed_TotalUnlocked[1] == 0){
			itemToBuy = CAT_SPEED_ITEM_1;
			currentScene = TOP_SPEED_OPTIONS;
			SetBuyPrompt(3000);
		}
	}
	public void Clicked_Speed_2(){
		if(speed_TotalUnlocked[2] == 1) {
			speed_CurrentSelected = 2;
			SetPrefab_CurrentSelectedSpeed();
			Controller_StaticValues.carSpeed_Top = 120.0f;
			SetInitial_Speed();			
		} else {
			itemToBuy = CAT_SPEED_ITEM_2;
			currentScene = TOP_SPEED_OPTIONS;
			SetBuyPrompt(8000);
		}
	}
	public void Clicked_Speed_3(){
		if(speed_TotalUnlocked[3] == 1) {
			speed_CurrentSelected = 3;
			SetPrefab_CurrentSelectedSpeed();
			Controller_StaticValues.carSpeed_Top = 150.0f;
			SetInitial_Speed();			
		} else {
			itemToBuy = CAT_SPEED_ITEM_3;
			currentScene = TOP_SPEED_OPTIONS;
			SetBuyPrompt(16000);
		}
	}	
	
	/// <summary>
	/// Texture prices for options 1 to 3 are 1000, 6000 and 10000. Selecting an option also reloads
	/// the body texture through SetInitial_Texture.
	/// </summary>
	public void Clicked_Texture_0(){
		if(texture_TotalUnlocked[0] == 1) {
			texture_CurrentSelected = 0;
			SetPrefab_CurrentSelectedTexture();
		}
		SetInitial_Texture();
	}
	
	public void Clicked_Texture_1(){
		if(texture_TotalUnlocked[1] == 1) {
			texture_CurrentSelected = 1;
			SetPrefab_CurrentSelectedTexture();
			SetInitial_Texture();			
		} else if(texture_TotalUnlocked[1] == 0){
			itemToBuy = CAT_TEXTURE_ITEM_1;
			currentScene = TEXTURE_OPTIONS;
			SetBuyPrompt(1000);
		}
	}
	public void Clicked_Texture_2(){
		if(texture_TotalUnlocked[2] == 1) {
			texture_CurrentSelected = 2;
			SetPrefab_CurrentSelectedTexture();
			SetInitial_Texture();			
		} else {
			itemToBuy = CAT_TEXTURE_ITEM_2;
			currentScene = TEXTURE_OPTIONS;
			SetBuyPrompt(6000);
		}
	}
	public void Clicked_Texture_3(){
		if(texture_TotalUnlocked[3] == 1) {
			texture_CurrentSelected = 3;
			SetPrefab_CurrentSelectedTexture();
			SetInitial_Texture();			
		} else {
			itemToBuy = CAT_TEXTURE_ITEM_3;
			currentScene = TEXTURE_OPTIONS;
			SetBuyPrompt(10000);
		}
	}	
	
	
	/// <summary>
	/// These limits are overwritten by the switch in SetInitial_Steer, which runs next and sets
	/// 20/20 for index 0.
	/// </summary>
	public void Clicked_Steer_0(){
		if(steer_TotalUnlocked[0] == 1) {
			steer_CurrentSelected = 0;
			SetPrefab_CurrentSelectedSteer();
			Controller_StaticValues.carSTEER_Max = 30;
			Controller_StaticValues.carSTEER_Min = 11;
		}
		SetInitial_Steer();	
	}
	
	/// <summary>
	/// Steer prices are 2000, 6000 and 15000. In each branch SetInitial_Steer runs after the
	/// assignments, so its switch sets the final limits.
	/// </summary>
	public void Clicked_Steer_1(){
		if(steer_TotalUnlocked[1] == 1) {
			steer_CurrentSelected = 1;
			SetPrefab_CurrentSelectedSteer();
			Controller_StaticValues.carSTEER_Max = 40;
			Controller_StaticValues.carSTEER_Min = 12;
			SetInitial_Steer();			
		} else if(steer_TotalUnlocked[1] == 0){
			itemToBuy = CAT_STEER_ITEM_1;
			currentScene = STEER_OPTIONS;
			SetBuyPrompt(2000);
		}
	}
	public void Clicked_Steer_2(){
		if(steer_TotalUnlocked[2] == 1) {
			steer_CurrentSelected = 2;
			SetPrefab_CurrentSelectedSteer();
			Controller_StaticValues.carSTEER_Max = 50;
			Controller_StaticValues.carSTEER_Min = 13;
			SetInitial_Steer();			
		} else {
			itemToBuy = CAT_STEER_ITEM_2;
			currentScene = STEER_OPTIONS;
			SetBuyPrompt(6000);
		}
	}
	public void Clicked_Steer_3(){
		if(steer_TotalUnlocked[3] == 1) {
			steer_CurrentSelected = 3;
			SetPrefab_CurrentSelectedSteer();
			Controller_StaticValues.carSTEER_Max = 60;
			Controller_StaticValues.carSTEER_Min = 15;
			SetInitial_Steer();			
		} else {
			itemToBuy = CAT_STEER_ITEM_3;
			currentScene = STEER_OPTIONS;
			SetBuyPrompt(15000);
		}
	}
	
	
	/// <summary>
	/// Repair options 1 to 3 each cost 200.
	/// </summary>
	public void Clicked_Repair_0(){
		if(repair_TotalUnlocked[0] == 1) {
			repair_CurrentSelected = 0;
			SetPrefab_CurrentSelectedRepair();
		}
		SetInitial_Repair();
	}
	
	public void Clicked_Repair_1(){
		if(repair_TotalUnlocked[1] == 1) {
			repair_CurrentSelected = 1;
			SetPrefab_CurrentSelectedRepair();
			SetInitial_Repair();			
		} else if(repair_TotalUnlocked[1] == 0){
			itemToBuy = CAT_REPAIR_ITEM_1;
			currentScene = REPAIR_OPTIONS;
			SetBuyPrompt(200);
		}
	}
	public void Clicked_Repair_2(){
		if(repair_TotalUnlocked[2] == 1) {
			repair_CurrentSelected = 2;
			SetPrefab_CurrentSelectedRepair();
			SetInitial_Repair();			
		} else {
			itemToBuy = CAT_REPAIR_ITEM_2;
			currentScene = REPAIR_OPTIONS;
			SetBuyPrompt(200);
		}
	}
	public void Clicked_Repair_3(){
		if(repair_TotalUnlocked[3] == 1) {
			repair_CurrentSelected = 3;
			SetPrefab_CurrentSelectedRepair();
			SetInitial_Repair();			
		} else {
			itemToBuy = CAT_REPAIR_ITEM_3;
			currentScene = REPAIR_OPTIONS;
			SetBuyPrompt(200);
		}
	}
	
	
	
	/// <summary>
	/// Tyre prices are 1000, 3000 and 5000. Selecting an option also retextures the wheel material
	/// through SetInitial_Tyre.
	/// </summary>
	public void Clicked_Tyre_0(){
		if(tyre_TotalUnlocked[0] == 1) {
			tyre_CurrentSelected = 0;
			SetPrefab_CurrentSelectedTyre();
		}
		SetInitial_Tyre();
	}
	
	public void Clicked_Tyre_1(){
		if(tyre_TotalUnlocked[1] == 1) {
			tyre_CurrentSelected = 1;
			SetPrefab_CurrentSelectedTyre();
			SetInitial_Tyre();			
		} else if(tyre_TotalUnlocked[1] == 0){
			itemToBuy = CAT_TYRE_ITEM_1;
			currentScene = TYRE_OPTIONS;
			SetBuyPrompt(1000);
		}
	}
	public void Clicked_Tyre_2(){
		if(tyre_TotalUnlocked[2] == 1) {
			tyre_CurrentSelected = 2;
			SetPrefab_CurrentSelectedTyre();
			SetInitial_Tyre();			
		} else {
			itemToBuy = CAT_TYRE_ITEM_2;
			currentScene = TYRE_OPTIONS;
			SetBuyPrompt(3000);
		}
	}
	public void Clicked_Tyre_3(){
		if(tyre_TotalUnlocked[3] == 1) {
			tyre_CurrentSelected = 3;
			SetPrefab_CurrentSelectedTyre();
			SetInitial_Tyre();			
		} else {
			itemToBuy = CAT_TYRE_ITEM_3;
			currentScene = TYRE_OPTIONS;
			SetBuyPrompt(5000);
		}
	}	
	
	/// <summary>
	/// Slides out any open panel, then loads the game scene after 0.5 seconds so the animation can
	/// play.
	/// </summary>
	public void Clicked_Exit(){
		MakeGo();
		Invoke("LaunchGameScene",0.5f);
	}
	
	void LaunchGameScene(){
		Application.LoadLevel("Scene_Game");
	}

	
	
	/// <summary>
	/// Setting MAIN_SCREEN before Activate re-enables the main-screen buttons rather than this
	/// panel's options, and then the panel slides out.
	/// </summary>
	public void Clicked_Ok_TopSpeed(){
		currentScene = MAIN_SCREEN;
		Activate();
		Options_TopSpeed.animation.Play("Options_Out");
	}
	
	public void Clicked_Ok_Texture(){
		currentScene = MAIN_SCREEN;
		Activate();
		Options_Textures.animation.Play("Options_Out");
	}
	
	public void Clicked_Ok_Steer(){
		currentScene = MAIN_SCREEN;
		Activate();
		Options_Steer.animation.Play("Options_Out");		
	}
		
	public void Clicked_Ok_Repair(){
		currentScene = MAIN_SCREEN;
		Activate();
		Options_Repair.animation.Play("Options_Out");		
	}
	
	public void Clicked_Ok_Tyre(){
		currentScene = MAIN_SCREEN;
		Activate();
		Options_Tyre.animation.Play("Options_Out");		
	}


	/// <summary>
	/// The buy only happens when money covers currentCost. For example, with 5000 and a cost of
	/// 3000, 2000 is left and itemToBuy picks the Buy method and index. When money is short nothing
	/// changes and the prompt stays open, since only the Buy methods close it.
	/// </summary>
	public void Clicked_Buy() {
		if(Controller_StaticValues.currentMoney >= currentCost) {
			Controller_StaticValues.currentMoney =  Controller_StaticValues.currentMoney - currentCost;
			switch (itemToBuy) {
				case CAT_SPEED_ITEM_0:
					BuySpeed(0);
					break;
				case CAT_SPEED_ITEM_1:
					BuySpeed(1);
					break;
				case CAT_SPEED_ITEM_2:
					BuySpeed(2);
					break;
				case CAT_SPEED_ITEM_3:
					BuySpeed(3);
					break;
				case CAT_TEXTURE_ITEM_0:
					BuyTexture(0);
					break;
				case CAT_TEXTURE_ITEM_1:
					BuyTexture(1);
					break;
				case CAT_TEXTURE_ITEM_2:
					BuyTexture(2);
					break;
				case CAT_TEXTURE_ITEM_3:
					BuyTexture(3);
					break;
				case CAT_STEER_ITEM_0:
					BuySteer(0);
					break;
				case CAT_STEER_ITEM_1:
					BuySteer(1);
					break;
				case CAT_STEER_ITEM_2:
					BuySteer(2);
					break;
				case CAT_STEER_ITEM_3:
					BuySteer(3);
					break;
				case CAT_REPAIR_ITEM_0:
					BuyRepair(0);
					break;
				case CAT_REPAIR_ITEM_1:
					BuyRepair(1);
					break;
				case CAT_REPAIR_ITEM_2:
					BuyRepair(2);
					break;
				case CAT_REPAIR_ITEM_3:
					BuyRepair(3);
					break;
				case CAT_TYRE_ITEM_0:
					BuyTyre(0);
					break;
				case CAT_TYRE_ITEM_1:
					BuyTyre(1);
					break;
				case CAT_TYRE_ITEM_2:
					BuyTyre(2);
					break;
				case CAT_TYRE_ITEM_3:
					BuyTyre(3);
					break;
			}
		}
		// Runs after every Buy press, whether or not anything was bought, so the shared static
		// values are saved each time.
		GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
	}
	
	public void Clicked_MoreCoins(){
		Application.LoadLevel("StoreScene");
	}
	
	/// <summary>
	/// Closes the prompt without buying; itemToBuy and currentCost stay as they were until the next
	/// prompt.
	/// </summary>
	public void Clicked_Cancel() {
		HideBuyPrompt();
	}
	
	public void Clicked_FullBuy(){
		
	}
	
	
	
	
	
	//DEACTIVATE 
	void Deactivate_MainScreen(){
		GameObject.Find("UI Root/Background/Button_Exit").transform.collider.enabled = false;
		GameObject.Find("UI Root/Background/Button_HandleRepair").transform.collider.enabled = false;
		GameObject.Find("UI Root/Background/Button_HandleSteer").transform.collider.enabled = false;
		GameObject.Find("UI Root/Background/Button_HandleTexture").transform.collider.enabled = false;
		GameObject.Find("UI Root/Background/Button_HandleTopSpeed").transform.collider.enabled = false;
		GameObject.Find("UI Root/Background/Button_HandleTyre").transform.collider.enabled = false;
	}
	void Activate_MainScreen(){
		GameObject.Find("UI Root/Background/Button_Exit").transform.collider.enabled = true;
		GameObject.Find("UI Root/Background/Button_HandleRepair").transform.collider.enabled = true;
		GameObject.Find("UI Root/Background/Button_HandleSteer").transform.collider.enabled = true;
		GameObject.Find("UI Root/Background/Button_HandleTexture").transform.collider.enabled = true;
		GameObject.Find("UI Root/Background/Button_HandleTopSpeed").transform.collider.enabled = true;
		GameObject.Find("UI Root/Background/Button_HandleTyre").transform.collider.enabled = true;
	}
	
	
	/// <summary>
	/// All four option buttons are handled, including option 0, regardless of their lock state.
	/// </summary>
	void Deactivate_TopSpeed() {
		Transform g = GameObject.Find("UI Root/Options_TopSpeed").transform;
		for(int i = 0; i < 4; i++) {
			g.FindChild("Button_Option_"+(i+1)).transform.collider.enabled = false;
		}
	}
	void Activate_TopSpeed() {
		Transform g = GameObject.Find("UI Root/Options_TopSpeed").transform;
		for(int i = 0; i < 4; i++) {
			g.FindChild("Button_Option_"+(i+1)).transform.collider.enabled = true;
		}
	}
	
	void Deactivate_Texture() {
		Transform g = GameObject.Find("UI Root/Options_Textures").transform;
		for(int i = 0; i < 4; i++) {g.FindChild("Button_Option_"+(i+1)).transform.collider.enabled = false;}
	}	
	void Activate_Texture() {
		Transform g = GameObject.Find("UI Root/Options_Textures").transform;
		for(int i = 0; i < 4; i++) {g.FindChild("Button_Option_"+(i+1)).transform.collider.enabled = true;}
	}

	void Deactivate_Steer() {
		Transform g = GameObject.Find("UI Root/Options_Steer").transform;
		for(int i = 0; i < 4; i++) {g.FindChild("Button_Option_"+(i+1)).transform.collider.enabled = false;}
	}	
	void Activate_Steer() {
		Transform g = GameObject.Find("UI Root/Options_Steer").transform;
		for(int i = 0; i < 4; i++) {g.FindChild("Button_Option_"+(i+1)).transform.collider.enabled = true;}
	}
	
	void Deactivate_Repair() {
		Transform g = GameObject.Find("UI Root/Options_Repair").transform;
		for(int i = 0; i < 4; i++) {g.FindChild("Button_Option_"+(i+1)).transform.collider.enabled = false;}
	}	
	void Activate_Repair() {
		Transform g = GameObject.Find("UI Root/Options_Repair").transform;
		for(int i = 0; i < 4; i++) {g.FindChild("Button_Option_"+(i+1)).transform.collider.enabled = true;}
	}
	
	void Deactivate_Tyre() {
		Transform g = GameObject.Find("UI Root/Options_Tyre").transform;
		for(int i = 0; i < 4; i++) {g.FindChild("Button_Option_"+(i+1)).transform.collider.enabled = false;}
	}	
	void Activate_Tyre() {
		Transform g = GameObject.Find("UI Root/Options_Tyre").transform;
		for(int i = 0; i < 4; i++) {g.FindChild("Button_Option_"+(i+1)).transform.collider.enabled = true;}
	}
	
	
	
	
	
	/// <summary>
	/// Each of these saves one group's array or chosen index to PlayerPrefs right after it changes,
	/// so a scene change or restart reloads it through GetPrefabs.
	/// </summary>
	void SetPrefab_Speed(){
		PlayerPrefsX.SetIntArray("speed_TotalUnlocked", speed_TotalUnlocked);
	}
	void SetPrefab_Texture(){
		PlayerPrefsX.SetIntArray("texture_TotalUnlocked", texture_TotalUnlocked);
	}
	void SetPrefab_Steer(){
		PlayerPrefsX.SetIntArray("steer_TotalUnlocked", steer_TotalUnlocked);
	}
	void SetPrefab_Repair(){
		PlayerPrefsX.SetIntArray("repair_TotalUnlocked", repair_TotalUnlocked);
	}
	void SetPrefab_Tyre(){
		PlayerPrefsX.SetIntArray("tyre_TotalUnlocked", tyre_TotalUnlocked);
	}
	
	void SetPrefab_CurrentSelectedSpeed(){
		PlayerPrefs.SetInt("speed_CurrentSelected", speed_CurrentSelected);
	}
	void SetPrefab_CurrentSelectedTexture(){
		PlayerPrefs.SetInt("texture_CurrentSelected", texture_CurrentSelected);
	}
	void SetPrefab_CurrentSelectedSteer(){
		PlayerPrefs.SetInt("steer_CurrentSelected", steer_CurrentSelected);
	}
	void SetPrefab_CurrentSelectedRepair(){
		PlayerPrefs.SetInt("repair_CurrentSelected", repair_CurrentSelected);
	}
	void SetPrefab_CurrentSelectedTyre(){
		PlayerPrefs.SetInt("tyre_CurrentSelected", tyre_CurrentSelected);
	}
	
	/// <summary>
	/// Plays Options_Out only for an options panel; MAIN_SCREEN and NONE play nothing. It does not
	/// change currentScene, so callers set it afterwards when needed.
	/// </summary>
	void MakeGo() {
		switch (currentScene) {
			case TOP_SPEED_OPTIONS:
				Options_TopSpeed.animation.Play("Options_Out");
				break;
			case TEXTURE_OPTIONS:
				Options_Textures.animation.Play("Options_Out");
				break;
			case STEER_OPTIONS:
				Options_Steer.animation.Play("Options_Out");
				break;
			case REPAIR_OPTIONS:
				Options_Repair.animation.Play("Options_Out");
				break;
			case TYRE_OPTIONS:
				Options_Tyre.animation.Play("Options_Out");
				break;
		}
	}
	
}
