/*
 * Drives the main menu scene: a carousel of six option buttons, submenus for about, achievements,
 * licences and help, a privacy prompt, and calls into the Android activity for ads, sign-in,
 * leaderboards, sharing and a plus-one button. The byte currentMenu works as a state machine, and
 * most click handlers first check it so they only act from their own menu. Start finds every UI
 * object and hides the submenus before anything else runs. Each frame Update advances a clock,
 * turns drags into carousel steps and handles the back key, and ChangeTexture redraws the three
 * carousel buttons whenever the option indices or the sound state change.
 */
using UnityEngine;

public class Controller_MainMenu : MonoBehaviour {
	
	//Responsible for the Control of Main menu.
	
	//***************************************************************
	//global variables....
	private const byte MAIN_MENU = 1 ;
	/// <summary>
	/// Codes stored in currentMenu. No click handler acts in LOAD_MENU or EXIT_MENU; only the back
	/// key and is_active_menu checks in Update leave EXIT_MENU.
	/// </summary>
	private const byte ACHI_MENU = 2;
	private const byte ABOUT_MENU = 3;
	private const byte LICE_MENU = 4;
	private const byte HELP_MENU = 5;
	private const byte LOAD_MENU = 6 ;
	private const byte EXIT_MENU = 7;
	private const byte NONE = 99;
	
	/// <summary>
	/// Licence page on show, kept between 1 and 9 by the next and previous handlers to match the
	/// Lic_1 to Lic_9 children that ShowLicence toggles.
	/// </summary>
	private byte currentLicenceShow = 1;
	private GameObject button_Current;
	private GameObject button_Prev;
	private GameObject button_Next;
	
	private GameObject gameObject_MainMenu;
	private GameObject gameObject_AboutMenu;
	private GameObject gameObject_AchieMenu;
	private GameObject gameObject_LicenseMenu;
	private GameObject gameObject_HelpMenu;
	private GameObject gameObject_LoadMenu;
	
	private GameObject PrivacyPolicyPrompt;
	private GameObject ResetScrollView;
	private UILabel achievementDetail;
	private byte currentMenu;
	private byte switchToMenu;
	
	/// <summary>
	/// Carousel indices as Clicked_CurrentButton dispatches them: 1 About, 2 Play, 3 Sound, 4
	/// Achievements, 5 Licence, 6 Help. IncOption and DecOption wrap them within 2 to 6, so from
	/// prev 6, current 2, next 3 the carousel cycles Play, Sound, Achievements, Licence, Help and
	/// index 1 is not reached.
	/// </summary>
	private byte totalOptionButton = 6;
	private byte currentOptionButton = 2; //starts with 1
	private byte prevOptionButton = 6;
	private byte nextOptionButton = 3;
	/// <summary>
	/// Start replaces this initial value with 10% of the screen width before any swipe is measured.
	/// </summary>
	float touchThreshold_X = 0.05f * Screen.width;

	/// <summary>
	/// Set by InputHandler at press and release; MakeCalculation compares the two positions.
	/// </summary>
	float touch_StartTime;
	float touch_EndTime;
	Vector2 touch_StartPos;
	Vector2 touch_EndPos;
	/// <summary>
	/// Running clock that UpdateTime advances by Time.deltaTime each frame; press and release times
	/// are read from it.
	/// </summary>
	float currentTime;
	bool is_login;
	/// <summary>
	/// Read from Controller_AchieManager.GetLice each time the licence menu opens; pages up to this
	/// number get their Background child hidden.
	/// </summary>
	int totalLicence = 1;

	void Start () {

		// The Android activity is reached through its static ctx field; these calls set the ad
		// layout and show ads. Each using block disposes its Java references.
		using (AndroidJavaClass unity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("ctx"))
			{
				currentActivity.Call("setAdLayout",1,0);
			}
		}

		using (AndroidJavaClass unity1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject currentActivity1 = unity1.GetStatic<AndroidJavaObject> ("ctx"))
			{
				currentActivity1.Call("hideAds",false);
			}
		}

		// Marks this as loaded scene 4 and clears any game state left from an earlier scene.
		Controller_StaticValues.currentLoadedScene= 4;
		Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_NOTHING;
		
		// GameObject.Find only returns active objects, so these lookups must run before the
		// submenus are deactivated below; a wrong path gives null and a NullReferenceException on
		// first use.
		gameObject_MainMenu = GameObject.Find("UI Root/MainMenu");
		gameObject_AboutMenu = GameObject.Find("UI Root/AboutMenu");
		gameObject_AchieMenu = GameObject.Find("UI Root/Achievment");
		gameObject_LicenseMenu = GameObject.Find("UI Root/LicenseMenu");
		gameObject_HelpMenu = GameObject.Find("UI Root/HelpMenu");
		gameObject_LoadMenu = GameObject.Find("UI Root/LoadingMenu");
		PrivacyPolicyPrompt = GameObject.Find("UI Root/privacy_policy_prompt");
		ResetScrollView = GameObject.Find("UI Root/privacy_policy_prompt/Draggable/LagPosition/DragTilt/Panel/Quest Log/Scroll Bar");
		Debug.Log ("ResetScrollView" + ResetScrollView);

		achievementDetail = GameObject.Find("UI Root/Achievment/Detail").transform.GetComponent<UILabel>();

		touchThreshold_X = 0.1f * Screen.width;
		button_Current = GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Current");
		button_Prev = GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Prev");
		button_Next = GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Next");
		
		// Only the main menu stays visible at start.
		NGUITools.SetActive(gameObject_AboutMenu,false);
		NGUITools.SetActive(gameObject_AchieMenu,false);
		NGUITools.SetActive(gameObject_LicenseMenu,false);
		NGUITools.SetActive(gameObject_HelpMenu,false);
		NGUITools.SetActive(gameObject_LoadMenu,false);
		NGUITools.SetActive(PrivacyPolicyPrompt, false);
		
		currentMenu = MAIN_MENU;
		// ChangeTexture uses the button references found above, so it has to come after them.
		ChangeTexture();

		GameObject.Find("Controller_StaticValues").audio.volume = 0.4f;

		GPlusTrue ();
	}

	/// <summary>
	/// Shows the privacy prompt and sets its scroll bar value to 0, so each opening starts the text
	/// from the beginning.
	/// </summary>
	public void OnPrivacyClick()
	{
		Debug.Log ("dhgdhdld");
		NGUITools.SetActive(PrivacyPolicyPrompt,true);
		ResetScrollView.GetComponent<UIScrollBar>().value = 0f;
	}
	public void OnprivacyBackClick()
	{
		NGUITools.SetActive(PrivacyPolicyPrompt,false);
	}
	/// <summary>
	/// Order matters: the clock first, then drag input, then the back key, and the is_active_menu
	/// check last, so a flag raised by the back key takes effect in the same frame.
	/// </summary>
	void Update () {
		UpdateTime();
		
		InputHandler();
		
		//during event and back key is pressed.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// The privacy prompt is checked first, so the back key closes it whatever menu lies
			// underneath.
			if(NGUITools.GetActive(PrivacyPolicyPrompt))
			{
				NGUITools.SetActive(PrivacyPolicyPrompt,false);	
			}
			else if(currentMenu == MAIN_MENU)
			{
				// From the main menu the back key hides the menu, raises the shared exit prompt
				// flag and hides ads; the state becomes EXIT_MENU so the next back press cancels.
				currentMenu  = EXIT_MENU;
				NGUITools.SetActive(gameObject_MainMenu,false);
				gamelogic_engine.is_show_prompt = true;
				using (AndroidJavaClass unity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
				{
					using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("ctx"))
					{
						currentActivity.Call("hideAds",true);
					}
				}
			}
			else if(currentMenu == EXIT_MENU)
			{
				// Cancelling the exit prompt: is_active_menu set here is picked up by the block at
				// the end of this Update, which shows the main menu again.
				currentMenu  = MAIN_MENU;
				gamelogic_engine.is_show_prompt = false;
				gamelogic_engine.is_active_menu = true;
				using (AndroidJavaClass unity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
				{
					using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("ctx"))
					{
						currentActivity.Call("hideAds",false);
					}
				}
			}
			else if(currentMenu == ACHI_MENU)
			{
				Clicked_Back_AchieMenu();
			}
			else if(currentMenu == ABOUT_MENU)
			{
				Clicked_Back_AboutMenu();
			}
			else if(currentMenu == LICE_MENU)
			{
				Clicked_Back_LiceMenu();
			}
			else if(currentMenu == HELP_MENU)
			{
				Clicked_Back_HelpMenu();
			}
		}

		// Shared flag, cleared once used; whenever it is set, here or elsewhere, it turns the main
		// menu back on and resets the state to MAIN_MENU.
		if (gamelogic_engine.is_active_menu) {
						gamelogic_engine.is_active_menu = false;
			NGUITools.SetActive(gameObject_MainMenu,true);
			currentMenu = MAIN_MENU;
				}
	}
	
	void UpdateTime()
	{
		currentTime += Time.deltaTime;
	}
	
	
	
	//*************** Main Menu Related .....
	
	public void Clicked_Play()
	{
		// Shows the loading menu and loads the scene 0.5 s later through Invoke. LOAD_MENU then
		// blocks the carousel handlers, which all require MAIN_MENU.
		if(currentMenu == MAIN_MENU){
			NGUITools.SetActive(gameObject_MainMenu,false);
			NGUITools.SetActive(gameObject_LoadMenu,true);
			Controller_StaticValues.showTut = true;
			currentMenu = LOAD_MENU;
			Invoke("LoadGarage",0.5f);
		}
	}
	
	void LoadGarage()
	{
		Application.LoadLevel("Scene_Garage");
	}
	
	public void Clicked_Facebook()
	{
		FetchLeaderBoardData();
	}

	private void FetchLeaderBoardData()
	{
		
		using (AndroidJavaClass unity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("ctx"))
			{
				// The activity reports the sign-in status; if not signed in, sign-in is started,
				// otherwise the leaderboards are requested. The status is asked afresh on every
				// press.
				is_login=currentActivity.Call<bool>("isLogin");
			}
		}
		if(!is_login){
			using (AndroidJavaClass unity2 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
				using (AndroidJavaObject currentActivity2 = unity2.GetStatic<AndroidJavaObject> ("ctx"))
				{
					currentActivity2.Call("onSignInButtonClicked");
				}
			}
		}
 		else{
			using (AndroidJavaClass unity1 = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
				using (AndroidJavaObject currentActivity1 = unity1.GetStatic<AndroidJavaObject> ("ctx"))
				{
					currentActivity1.Call("onShowLeaderboardsRequested");
				}
			}
		}
 		}
	
	
	public void Clicked_Share ()
	{
		// Passes a fixed share text to the activity's ShareOption; the returned string is ignored.
		using (AndroidJavaClass unity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("ctx"))
			{
				currentActivity.Call<string>("ShareOption"," check it out 'Frenzy Bus Driver' -https://play.google.com/store/apps/details?id=games.racing.fbd");
			}
		}
	}

	public void Clicked_CurrentButton()
	{
		//*** play menu
		if(currentMenu == MAIN_MENU)
		{
				// The plus-one button is hidden before dispatch. The sound option stays on the
				// main menu, so it shows the button again at once, while the submenus bring it
				// back in their back handlers.
				GPlusFalse ();
			switch(currentOptionButton)
			{
			case 1: Clicked_About();
				break;
			case 2: Clicked_Play();
				break;
			case 3: Clicked_Sound();
				GPlusTrue ();
				break;
			case 4: Clicked_Achievment();
				break;
			case 5: Clicked_License();
				break;
			case 6: Clicked_Help();
				break;
			}
		}
	}
	
	public void Clicked_Achievment()
	{
		if(currentMenu == MAIN_MENU){
			NGUITools.SetActive(gameObject_MainMenu,false);
			NGUITools.SetActive(gameObject_AchieMenu,true);
			currentMenu = ACHI_MENU;
			
			// Clears the detail label to its prompt text before Controller_AchieManager.OpenAchie
			// runs.
			SetDefaultText_Achie();
			GameObject.Find("Controller_AchieManager").transform.GetComponent<Controller_AchieManager>().OpenAchie();
		}
	}
	
	public void Clicked_Sound()
	{
		// Toggles isSound between 1 and 0, stopping and muting or playing and unmuting the shared
		// audio source. It does not check currentMenu. SetPrefab_isSound is then called, and
		// ChangeTexture updates the sound sprite on whichever carousel button shows option 3.
		if(Controller_StaticValues.isSound == 1){
			Debug.Log("here 0");
			Controller_StaticValues.isSound = 0;
			GameObject.Find("Controller_StaticValues").audio.Stop();
			GameObject.Find("Controller_StaticValues").audio.mute = true;
		}
		else
		{
			Debug.Log("here 1");
			Controller_StaticValues.isSound = 1;
			GameObject.Find("Controller_StaticValues").audio.Play();
			GameObject.Find("Controller_StaticValues").audio.mute = false;
		}
		
		GameObject.Find("Controller_StaticValues").GetComponent<Controller_StaticValues>().SetPrefab_isSound();
		ChangeTexture();
	}
	
	public void Clicked_License()
	{
		if(currentMenu == MAIN_MENU){
			NGUITools.SetActive(gameObject_MainMenu,false);
			NGUITools.SetActive(gameObject_LicenseMenu,true);
			currentMenu = LICE_MENU;			
			// Each opening starts at page 1.
			currentLicenceShow = 1;
			totalLicence =  GameObject.Find("Controller_AchieManager").transform.GetComponent<Controller_AchieManager>().GetLice();
			ShowLicence();
		}
	}
	
	public void Clicked_NextLicence()
	{
		if(currentMenu == LICE_MENU){
			currentLicenceShow ++;
			// Stops at page 9 rather than wrapping.
			if(currentLicenceShow > 9)
				currentLicenceShow = 9;
			ShowLicence();
		}
	}
	
	public void Clicked_PrevLicence()
	{
		if(currentMenu == LICE_MENU){
			currentLicenceShow --;
			// currentLicenceShow is a byte: at 1 the decrement gives 0, which this check lifts
			// back to 1, so the value never wraps to 255.
			if(currentLicenceShow < 1)
				currentLicenceShow = 1;
			ShowLicence();
		}
	}
	
	void ShowLicence()
	{
		// Activates only Lic_<current> among Lic_1 to Lic_9. When the page number is within
		// totalLicence, that page's Background child is deactivated. Example: with totalLicence 3,
		// page 2 hides Lic_2's Background, while page 5 leaves Lic_5's as it was.
		for(int i = 1; i < 10; i++)
		{
			if(currentLicenceShow == i ){
				NGUITools.SetActive(gameObject_LicenseMenu.transform.FindChild("Lic_" + i).gameObject,true);
				if(totalLicence >= currentLicenceShow)
						NGUITools.SetActive(gameObject_LicenseMenu.transform.FindChild("Lic_" + i).transform.FindChild("Background").gameObject,false);
			}
			else
				NGUITools.SetActive(gameObject_LicenseMenu.transform.FindChild("Lic_" + i).gameObject,false);

		}
	}
	
	
	public void Clicked_About()
	{
		if(currentMenu == MAIN_MENU){
			NGUITools.SetActive(gameObject_MainMenu,false);
			NGUITools.SetActive(gameObject_AboutMenu,true);
			currentMenu = ABOUT_MENU;			
		}
	}
	
	public void Clicked_Help()
	{
		if(currentMenu == MAIN_MENU){
			NGUITools.SetActive(gameObject_MainMenu,false);
			NGUITools.SetActive(gameObject_HelpMenu,true);
			currentMenu = HELP_MENU;			
		}
	}
	
	public void Clicked_Back()
	{
		// Routes a back press to the current menu's handler. In MAIN_MENU nothing happens, because
		// Clicked_Back_MainMenu is empty, and LOAD_MENU and EXIT_MENU have no case.
		switch(currentMenu)
		{
		case MAIN_MENU: Clicked_Back_MainMenu();
			break;
		case ACHI_MENU: Clicked_Back_AchieMenu();
			break;
		case ABOUT_MENU: Clicked_Back_AboutMenu();
			break;
		case LICE_MENU: Clicked_Back_LiceMenu();
			break;
		case HELP_MENU: Clicked_Back_HelpMenu();
			break;
		}
	}
	
	public void Clicked_Back_MainMenu()
	{
	}
	
	public void Clicked_Back_AboutMenu()
	{
		// Each back handler repeats its own state check, so calling it from another menu does
		// nothing. It swaps its submenu for the main menu and shows the plus-one button again.
		if(currentMenu == ABOUT_MENU){
			GPlusTrue ();
			NGUITools.SetActive(gameObject_AboutMenu,false);
			NGUITools.SetActive(gameObject_MainMenu,true);
			currentMenu = MAIN_MENU;
			GPlusTrue ();
		}
	}
	
	public void Clicked_Back_AchieMenu()
	{
		if(currentMenu == ACHI_MENU){
			NGUITools.SetActive(gameObject_AchieMenu,false);
			NGUITools.SetActive(gameObject_MainMenu,true);
			currentMenu = MAIN_MENU;
			GPlusTrue ();
		}
	}
	
	public void Clicked_Back_LiceMenu()
	{
		if(currentMenu == LICE_MENU){
			NGUITools.SetActive(gameObject_LicenseMenu,false);
			NGUITools.SetActive(gameObject_MainMenu,true);
			currentMenu = MAIN_MENU;
			GPlusTrue ();
		}
	}
	
	public void Clicked_Back_HelpMenu()
	{
		if(currentMenu == HELP_MENU){
			NGUITools.SetActive(gameObject_HelpMenu,false);
			NGUITools.SetActive(gameObject_MainMenu,true);
			currentMenu = MAIN_MENU;
			GPlusTrue ();
		}
	}

	//*************** Achievments Menu Related

	void SetDefaultText_Achie()
	{
		achievementDetail.text =  "Press Any Achievment to see details. ";
		
	}
	
	/// <summary>
	/// Each Clicked_Achieve_N writes one fixed description into the detail label and does not check
	/// currentMenu.
	/// </summary>
	public void Clicked_Achieve_1()
	{		achievementDetail.text =  "SMART RIDER - Travel 1000 km";}
	public void Clicked_Achieve_2()
	{		achievementDetail.text =  "CRAZY RUNNER - Travel 10,000 km"; }
	public void Clicked_Achieve_3()
	{		achievementDetail.text =  "AMAZING RUN - Travel 50,000 km"; }
	public void Clicked_Achieve_4()
	{		achievementDetail.text =  "DOWNTOWN CHASER - Travel 1,00,000 km"; }
	public void Clicked_Achieve_5()
	{		achievementDetail.text =  "LITTLE WRECKER - Make 50 Car Crashes"; }
	public void Clicked_Achieve_6()
	{		achievementDetail.text =  "ROAD SLAMMER - Make 100 Car Crashes"; }
	public void Clicked_Achieve_7()
	{		achievementDetail.text =  "DEMOLISHER - Make 500 Car Crashes"; }
	public void Clicked_Achieve_8()
	{		achievementDetail.text =  "DOWNTOWN CRUSHER - Make 1000 Car Crashes"; }
	public void Clicked_Achieve_9()
	{		achievementDetail.text =  "FIRST MEAT - Make 10 Successful Customer Drop."; }
	public void Clicked_Achieve_10()
	{		achievementDetail.text =  "TOWN TRAVELLER - Make 50 Successful Customer Drop.";}
	public void Clicked_Achieve_11()
	{		achievementDetail.text =  "PEOPLES' CHOICE - Make 500 Successful Customer Drop.";}
	public void Clicked_Achieve_12()
	{		achievementDetail.text =  "DOWNTOWN CHAUFFEUR - Make 1000 Successful Customer Drop.";}
	public void Clicked_Achieve_13()
	{		achievementDetail.text =  "LAUNCH 800 - Unlock 1st Engine";}
	public void Clicked_Achieve_14()
	{		achievementDetail.text =  "LATINO HEAT - Unlock 2nd Engine";}
	public void Clicked_Achieve_15()
	{		achievementDetail.text =  "BULL DOG - Unlock 3rd Engine";}
	public void Clicked_Achieve_16()
	{		achievementDetail.text =  "HOT STREAK - Unlock 4th Engine";}

	//*************** Menu Switch....
	
	public void Clicked_Prev()
	{
		if(currentMenu == MAIN_MENU){
			DecOption();
		}
	}
	
	public void Clicked_Next()
	{
		if(currentMenu == MAIN_MENU){
			IncOption();
		}
	}
	
	void ChangeTexture()
	{
		
		
		
		// Sprite for the centre button comes from currentOptionButton; option 3 chooses the
		// sound-on or no-sound sprite from isSound.
		switch(currentOptionButton)
		{
		case 1:  button_Current.transform.GetComponent<UISprite>().spriteName = "About us"; break;
		case 2:  button_Current.transform.GetComponent<UISprite>().spriteName = "play"; break;
		case 3:  
			
				if(Controller_StaticValues.isSound == 1)
					button_Current.transform.GetComponent<UISprite>().spriteName = "Sound On";
				else
					button_Current.transform.GetComponent<UISprite>().spriteName = "no-sound";		
			
		
		
		break;
		case 4:  button_Current.transform.GetComponent<UISprite>().spriteName = "Achivement"; break;
		case 5:  button_Current.transform.GetComponent<UISprite>().spriteName = "Licence"; break;
		case 6:  button_Current.transform.GetComponent<UISprite>().spriteName = "Help"; break;
		}
		// Enables only Detail_<current> among the six detail sprites under the centre button,
		// looking each one up by path on every call.
		for(int i = 1; i < 7; i++)
		{
			if(currentOptionButton == i)
				GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Current/Detail_" + i).transform.GetComponent<UISprite>().enabled = true;
			else
				GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Current/Detail_" + i).transform.GetComponent<UISprite>().enabled = false;
		}
		
		
		// The side buttons use the same index-to-sprite mapping as the centre button.
		switch(prevOptionButton)
		{
			
		case 1:  button_Prev.transform.GetComponent<UISprite>().spriteName = "About us"; break;
		case 2:  button_Prev.transform.GetComponent<UISprite>().spriteName = "play"; break;
		case 3:  
			
				if(Controller_StaticValues.isSound == 1)
					button_Prev.transform.GetComponent<UISprite>().spriteName = "Sound On";
				else
					button_Prev.transform.GetComponent<UISprite>().spriteName = "no-sound";		
			
		
			break;
		case 4:  button_Prev.transform.GetComponent<UISprite>().spriteName = "Achivement"; break;
		case 5:  button_Prev.transform.GetComponent<UISprite>().spriteName = "Licence"; break;
		case 6:  button_Prev.transform.GetComponent<UISprite>().spriteName = "Help"; break;
		}
		switch(nextOptionButton)
		{
		case 1:  button_Next.transform.GetComponent<UISprite>().spriteName = "About us"; break;
		case 2:  button_Next.transform.GetComponent<UISprite>().spriteName = "play"; break;
		case 3:  
		
				if(Controller_StaticValues.isSound == 1)
					button_Next.transform.GetComponent<UISprite>().spriteName = "Sound On";
				else
					button_Next.transform.GetComponent<UISprite>().spriteName = "no-sound";		
			
		
			break;
		case 4:  button_Next.transform.GetComponent<UISprite>().spriteName = "Achivement"; break;
		case 5:  button_Next.transform.GetComponent<UISprite>().spriteName = "Licence"; break;
		case 6:  button_Next.transform.GetComponent<UISprite>().spriteName = "Help"; break;
		}
		// Replays the Button animation on the centre button after each redraw.
		button_Current.animation.Play("Button");
	}
	
	void IncOption()
	{
		// Moves the window forward: prev takes current, current takes next, and next advances,
		// wrapping past 6 to 2. Example: prev 5, current 6, next 2 becomes prev 6, current 2, next
		// 3.
		prevOptionButton = currentOptionButton;
		currentOptionButton = nextOptionButton;
		nextOptionButton++;
		if(nextOptionButton > totalOptionButton)
		{
			nextOptionButton = 2;
		}
		
		ChangeTexture();
	}
	
	void DecOption()
	{
		// Mirror of IncOption: next takes current, current takes prev, and prev steps back,
		// wrapping below 2 to 6. Example: prev 6, current 2, next 3 becomes prev 5, current 6,
		// next 2.
		nextOptionButton = currentOptionButton;
		currentOptionButton = prevOptionButton;
		prevOptionButton--;
		if(prevOptionButton < 2)
		{
			prevOptionButton = totalOptionButton;
		}
		
		ChangeTexture();
	}
	
	void InputHandler()
	{
		if(Input.touchCount > 0 && Input.touchCount < 1)
		{
			Touch touch = Input.GetTouch(0);
			switch(touch.phase)
			{
				
				case TouchPhase.Began:
				
					touch_StartPos = touch.position;
					touch_StartTime = currentTime;
				
				break;
				
				case TouchPhase.Ended:
					touch_EndPos = touch.position;
					touch_EndTime = currentTime;
					MakeCalculation();
				
				break;
			}
		}
		
		// A press and release of mouse button 0 bracket a drag; by default Unity also reports a
		// single touch as this mouse button.
		if(Input.GetMouseButtonDown(0))
		{
			touch_StartPos = Input.mousePosition;
			touch_StartTime = currentTime;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			touch_EndPos = Input.mousePosition;
			touch_EndTime = currentTime;
			MakeCalculation();
		}
	}
	
	void MakeCalculation()
	{
		Vector2 vectorDist;
		vectorDist = touch_EndPos - touch_StartPos;

		// Only horizontal distance beyond touchThreshold_X counts: a leftward drag steps forward
		// and a rightward one steps back. This path does not check currentMenu. Example: on a 1280
		// px wide screen the threshold is 128 px, so a drag from x 700 to 500 (-200) advances,
		// while a drag of -100 does nothing.
		if(vectorDist.x < -touchThreshold_X || vectorDist.x > touchThreshold_X )
		{
			if(vectorDist.x < -touchThreshold_X)
			{
				IncOption();
			}else
			{
				DecOption();
			}
		} 

		
	}


	private void GPlusTrue()
	{

		using (AndroidJavaClass unity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("ctx"))
			{
				// Passing false to hideplusOneButton shows the plus-one button; GPlusFalse passes
				// true to hide it.
				currentActivity.Call ("hideplusOneButton",false);
			}
		}

		}
	private void GPlusFalse()
	{
		using (AndroidJavaClass unity = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("ctx"))
			{
				currentActivity.Call ("hideplusOneButton",true);
			}
		}


	}


	
}
