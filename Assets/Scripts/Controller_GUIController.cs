/*
 * Drives the in-game NGUI screens of a driving session: which of the tutorial, control-option,
 * fare-option, gameplay, pause and game-over panels is visible, and the shared state in
 * Controller_StaticValues that goes with each. Start hides every panel and picks the first one to
 * show from the static showTut and isControl_Show flags. The public Clicked_ and
 * onPress_/onRelease_ handlers move currentGameState between control-option, running, pause and
 * game-over, and each checks that state before acting. Update runs every frame to refresh the
 * speed bars, reveal the bonus button, rotate a stats label, pause on Escape and enlarge pressed
 * buttons. Pause and resume pass the car's velocities through two stored fields, and restart or
 * main menu reset the statics before loading a scene.
 */
using UnityEngine;

public class Controller_GUIController : MonoBehaviour {

    /// <summary>
    /// Both bars get the same fill value from UpdateSpeedoMeter every frame, so they always move
    /// together.
    /// </summary>
    public UISprite speed_leftBar;
    public UISprite speed_rightBar;

    /// <summary>
    /// These panels are private and not serialized, so they are found by hierarchy path in Start;
    /// renaming a node under UI Root leaves them null.
    /// </summary>
    GameObject menu_GamePlay;
    GameObject menu_GamePause;
    GameObject menu_GameOver;
    GameObject menu_ControlOption;
    GameObject menu_FareOption;
    private GameObject messageCentre;

    /// <summary>
    /// Shown only while the joystick control is selected; ChangeControls sets this.
    /// </summary>
    public GameObject touchControl;
	/// <summary>
	/// Public, but Start overwrites it with the Stat child of the GamePlay panel, so any Inspector
	/// value is replaced.
	/// </summary>
	public GameObject showStat;

    /// <summary>
    /// Two alternative handbrake buttons: handBrake_Mid is shown with the joystick control and
    /// handBrake otherwise. The same choice is repeated in Start, Clicked_Resume,
    /// Clicked_OkControl, Clicked_OkFare and Clicked_Tutorial_Done.
    /// </summary>
    public GameObject handBrake;
    public GameObject handBrake_Mid;
    public GameObject bonusButton;

    public GameObject accelerator;
    public GameObject brake;

    /// <summary>
    /// Parent of the tutorial panels; hidden once the tutorial is finished in
    /// Clicked_Tutorial_Done, or at once in Start when the tutorial is skipped.
    /// </summary>
    public GameObject tutorialParent;
    public GameObject tutorial_1;
    public GameObject tutorial_2;
    public GameObject tutorial_3;
    public GameObject tutorial_4;
    public GameObject tutorial_5;
    public GameObject tutorial_6;
    public GameObject tutorial_7;
    public GameObject tutorial_8;
    public GameObject tutorial_Back;
    public GameObject tutorial_Next;

    /// <summary>
    /// Current tutorial step, kept within 1 to 7 by the Next and Back handlers;
    /// SwitchTutorialScreen turns it into one visible panel.
    /// </summary>
    int currentTutorialScreen;
    private const int tutorialScreen_1 = 1;
    private const int tutorialScreen_2 = 2;
    private const int tutorialScreen_3 = 3;
    private const int tutorialScreen_4 = 4;
    private const int tutorialScreen_5 = 5;
    private const int tutorialScreen_6 = 6;
    private const int tutorialScreen_7 = 7;

    /// <summary>
    /// Car velocities captured by Clicked_Pause and written back by Clicked_Resume, which then
    /// resets them to zero; only one pause is held at a time.
    /// </summary>
    Vector3 storedVelocity = Vector3.zero;
    Vector3 storedAngVelocity = Vector3.zero;

    /// <summary>
    /// Index 1 to 9 of the highlighted fare; ChangeFareSelection compares it against the numbers of
    /// the fare_1 to fare_9 children.
    /// </summary>
    int currentSelectedFare = 1;

    /// <summary>
    /// Next currentTime at which the stats label changes; it starts at 10 and is moved ten ahead
    /// after each change.
    /// </summary>
    float showStatTime = 10;
    float showStatTimeGap = 10;
    /// <summary>
    /// Which statistic comes next: 1 distance, 2 crashes, 3 deliveries, then back to 1.
    /// </summary>
    int optionStat = 1;

    /// <summary>
    /// Filled by leaderBoard from the Android side before it decides whether to submit a score.
    /// </summary>
    bool is_login;

    // Use this for initialization

    void Start() {
        // Stops the device screen from dimming or locking while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Each lookup needs this exact path under UI Root. GameObject.Find only returns active
        // objects, so these panels must be active when Start runs; the lines below hide them only
        // afterwards.
        menu_GamePlay = GameObject.Find("UI Root/GamePlay");
        menu_GamePause = GameObject.Find("UI Root/GamePause");
        menu_GameOver = GameObject.Find("UI Root/GameOver");
        menu_ControlOption = GameObject.Find("UI Root/menu_ControlOption/Control_Option");
        menu_FareOption = GameObject.Find("UI Root/menu_ControlOption/FareOption");
        messageCentre = GameObject.Find("UI Root/MessageCentre");
        showStat = menu_GamePlay.transform.FindChild("Stat").gameObject;

        // Every panel starts hidden; the branch below turns on exactly one of the tutorial, the
        // control options or gameplay.
        NGUITools.SetActive(menu_GamePlay, false);
        NGUITools.SetActive(menu_GamePause, false);
        NGUITools.SetActive(menu_GameOver, false);
        NGUITools.SetActive(menu_ControlOption, false);
        NGUITools.SetActive(menu_FareOption, false);
        NGUITools.SetActive(bonusButton, false);

        // Set before the branch so that ChangeControls, which checks the state, updates the
        // control-option markers. It also keeps the running-only logic in Update off while the
        // tutorial is up.
        Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_ControlOption;

        // The tutorial always starts at screen 1, with all its panels and buttons hidden until
        // SwitchTutorialScreen picks one.
        currentTutorialScreen = tutorialScreen_1;
        NGUITools.SetActive(tutorial_1, false);
        NGUITools.SetActive(tutorial_2, false);
        NGUITools.SetActive(tutorial_3, false);
        NGUITools.SetActive(tutorial_4, false);
        NGUITools.SetActive(tutorial_5, false);
        NGUITools.SetActive(tutorial_6, false);
        NGUITools.SetActive(tutorial_7, false);
        NGUITools.SetActive(tutorial_8, false);
        NGUITools.SetActive(tutorial_Back, false);
        NGUITools.SetActive(tutorial_Next, false);

        // showTut is a one-shot flag: clearing it here means a later load of this scene skips the
        // tutorial unless other code sets it again.
        if (Controller_StaticValues.showTut == true)
        {
            Controller_StaticValues.showTut = false;
            SwitchTutorialScreen();
        }
        else
        {
            NGUITools.SetActive(tutorialParent, false);
            // Clicked_DontShow toggles isControl_Show and stores it in PlayerPrefs; a value of 1
            // opens the control-option panel before driving.
            if (Controller_StaticValues.isControl_Show == 1)
            {
                NGUITools.SetActive(menu_ControlOption, true);
                Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_ControlOption;
                // ChangeControls marks the current control and shows or hides the touch control;
                // ChangeDontShow sets the tick mark from isControl_Show.
                ChangeControls();
                ChangeDontShow();
            }
            else
            {
                // With the options skipped, driving starts right away using the control already
                // stored in Controller_StaticValues.
                NGUITools.SetActive(menu_FareOption, false);
                NGUITools.SetActive(menu_GamePlay, true);
                Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_Running;

                if (Controller_StaticValues.currentControl == Controller_StaticValues.CONTROL_JoyStick)
                {
                    print("2");
                    NGUITools.SetActive(handBrake, false);
                    NGUITools.SetActive(handBrake_Mid, true);
                }
                else
                {
                    print("1");
                    NGUITools.SetActive(handBrake, true);
                    NGUITools.SetActive(handBrake_Mid, false);
                }
            }
        }
    }

    // Update is called once per frame

    void Update() {

        // Runs in every state, including pause and game over, so the bars follow carSpeed
        // whichever panel is shown.
        UpdateSpeedoMeter();

        // The bonus button appears once currentTime reaches bonusTime (180 at first) while
        // running; the GetActive check avoids re-activating it every frame.
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_Running
            && Controller_StaticValues.currentTime >= bonusTime && !NGUITools.GetActive(bonusButton)) {
            NGUITools.SetActive(bonusButton, true);
        }

		// Example: with showStatTime at 10 and a gap of 10, the label shows distance at time 10,
		// crashes at 20, deliveries at 30 and distance again at 40. The next time is counted from
		// the current time, not from the old target, so a big jump in currentTime causes one
		// change, not several in a row.
		if (Controller_StaticValues.currentTime >= showStatTime) {
			showStatTime = Controller_StaticValues.currentTime + showStatTimeGap;
			switch (optionStat) {
			case 1:
				// The Stat object must hold header and data children with UILabel components, or
				// these lookups throw.
				showStat.transform.FindChild("header").transform.
					GetComponent<UILabel>().text = "Total Distance";
				showStat.transform.FindChild("data").transform.
					GetComponent<UILabel>().text = Controller_StaticValues.totalDistance.ToString();
				optionStat ++;
				break;
			case 2: 
				showStat.transform.FindChild("header").transform.
					GetComponent<UILabel>().text = "Total Crash";
				showStat.transform.FindChild("data").transform.
					GetComponent<UILabel>().text = Controller_StaticValues.totalCrash.ToString();
				optionStat ++;
				break;
			case 3: 
				showStat.transform.FindChild("header").transform.
					GetComponent<UILabel>().text = "Total Delivery";
				showStat.transform.FindChild("data").transform.
					GetComponent<UILabel>().text = Controller_StaticValues.totalDelivery.ToString();
				optionStat = 1;
				break;
			}
			// Plays a clip named ShowStat on the legacy animation component of the Stat object
			// each time the label changes.
			showStat.animation.Play("ShowStat");
            // SetPrefabs_All on the Controller_StaticValues scene object runs on every label
            // change, as well as on the restart and main menu paths.
            GameObject.Find("Controller_StaticValues").transform.
              GetComponent<Controller_StaticValues>().SetPrefabs_All();
		}

        // Escape, which Unity also reports for the Android back key, pauses only while running;
        // Clicked_Pause checks the state again.
        if (Input.GetKeyDown(KeyCode.Escape) && Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_Running) {
            Clicked_Pause();
        }

        // Press Down
        if (Controller_StaticValues.isAccPressed) accelerator.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        else accelerator.transform.localScale = Vector3.one;
        // Pressed buttons are drawn at 110 percent scale as feedback. Both handbrake variants
        // follow isHBPressed because either one may be the visible one.
        if (Controller_StaticValues.isBrakePressed) brake.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        else brake.transform.localScale = Vector3.one;
        if (Controller_StaticValues.isHBPressed)
        {
            handBrake.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            handBrake_Mid.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            handBrake.transform.localScale = Vector3.one;
            handBrake_Mid.transform.localScale = Vector3.one;
        } 
    }
    #region BUTTON ACTIONS AND METHODS ON INPUT BUTTONS

    /// <summary>
    /// The press and release handlers only set the static input flags that other code reads;
    /// Clicked_Pause and Clicked_Restart clear all three.
    /// </summary>
    public void onPress_Acc() {
        Controller_StaticValues.isAccPressed = true;
    } public void onRelease_Acc() {
        Controller_StaticValues.isAccPressed = false;
    }
      
    public void onPress_Brake() {
        Controller_StaticValues.isBrakePressed = true;
    } public void onRelease_Brake() {
        Controller_StaticValues.isBrakePressed = false;
    }

    public void onPress_HB() {
        Controller_StaticValues.isHBPressed = true;
    } public void onRelease_HB() {
        Controller_StaticValues.isHBPressed = false;
    }

    // Update speedometer UI.
    public void UpdateSpeedoMeter() {
        float val;
        // The fill fraction is carSpeed over carSpeed_TopTemp; for example, 45 over 90 gives 0.5,
        // so the bars are half filled.
        val = Controller_StaticValues.carSpeed / Controller_StaticValues.carSpeed_TopTemp;
        speed_leftBar.fillAmount = val;
        speed_rightBar.fillAmount = val;
    }


    /// <summary>
    /// Declared here but also read in Update: the button first appears at currentTime 180, and
    /// after each claim it appears again 180 later.
    /// </summary>
    float bonusTime = 180;
    float bonusTimeGap = 180;
    /// <summary>
    /// A claim works only while running. It schedules the next appearance, hides the button and
    /// adds 10 money. Example: claimed at time 200, the button returns at 380.
    /// </summary>
    public void Clicked_BonusButton() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_Running) {
            bonusTime = Controller_StaticValues.currentTime + bonusTimeGap;
            NGUITools.SetActive(bonusButton, false);
            Controller_StaticValues.currentMoney += 10;
            // A money prompt that is already showing is left alone, so this bonus does not replace
            // its value.
            if (!Controller_StaticValues.showMoneyPrompt) {
                Controller_StaticValues.moneyPromptValue = 10;
                Controller_StaticValues.showMoneyPrompt = true;
            }
        }
    }
    #endregion

    #region BUTTON ACTIONS AND METHODS ON GAME EVENTS
    /// <summary>
    /// The running check means a second call while paused cannot overwrite the stored velocities
    /// with the zeroed ones.
    /// </summary>
    public void Clicked_Pause() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_Running) {
            Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_Pause;

            NGUITools.SetActive(menu_GamePlay, false);
            NGUITools.SetActive(menu_GamePause, true);

            GameObject car = GameObject.Find("Car");

            // The velocities are saved before being zeroed so that Clicked_Resume can give the car
            // back its exact motion.
            storedVelocity = car.rigidbody.velocity;
            storedAngVelocity = car.rigidbody.angularVelocity;

            car.rigidbody.velocity = Vector3.zero;
            car.rigidbody.angularVelocity = Vector3.zero;
            // Held inputs are cleared so that no button is still active when the game resumes.
            Controller_StaticValues.isAccPressed = false;
            Controller_StaticValues.isBrakePressed = false;
            Controller_StaticValues.isHBPressed = false;

            // The state is already Pause here, so ChangeControls updates the markers in the pause
            // panel.
            ChangeControls();
        }
    }


    /// <summary>
    /// Restores the velocities saved by Clicked_Pause and clears them. It then shows the handbrake
    /// variant for the current control, which may have been changed from the pause panel.
    /// </summary>
    public void Clicked_Resume() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_Pause) {

            NGUITools.SetActive(menu_GamePause, false);
            NGUITools.SetActive(menu_GamePlay, true);

            GameObject car = GameObject.Find("Car");

            car.rigidbody.velocity = storedVelocity;
            car.rigidbody.angularVelocity = storedAngVelocity;

            storedVelocity = Vector3.zero;
            storedAngVelocity = Vector3.zero;

            Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_Running;

            if (Controller_StaticValues.currentControl == Controller_StaticValues.CONTROL_JoyStick)
            {
                NGUITools.SetActive(handBrake, false);
                NGUITools.SetActive(handBrake_Mid, true);
            }
            else
            {
                NGUITools.SetActive(handBrake, true);
                NGUITools.SetActive(handBrake_Mid, false);
            }

        }
    }


    /// <summary>
    /// Allowed from pause or game over. It resets the static session values (gear, time, customer,
    /// prompts, waves, customer count), stops the car, then reloads the game scene one second later
    /// through ChangePosition.
    /// </summary>
    public void Clicked_Restart() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_Pause ||
            Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_GameOver) {

            Controller_StaticValues.carGear = 0;
            Controller_StaticValues.currentTime = 0;

            Controller_StaticValues.isCarHasCust = false;
            Controller_StaticValues.whatIsCarDoing = 3;

            NGUITools.SetActive(menu_GamePause, false);
            NGUITools.SetActive(menu_GameOver, false);
            // Called after the car and customer flags are reset, in the same order as in
            // Clicked_MainMenu.
            GameObject.Find("Controller_StaticValues").transform.
              GetComponent<Controller_StaticValues>().SetPrefabs_All();
            Controller_StaticValues.currentStartPoint_Group = 0;
            GameObject.Find("Car").transform.rigidbody.velocity = Vector3.zero;
            GameObject.Find("Car").transform.rigidbody.angularVelocity = Vector3.zero;
            Controller_StaticValues.isAccPressed = false;
            Controller_StaticValues.isBrakePressed = false;
            Controller_StaticValues.isHBPressed = false;

            Controller_StaticValues.showScorePrompt = false;
            Controller_StaticValues.showTimerPrompt = false;
            Controller_StaticValues.showMoneyPrompt = false;
            
            Controller_StaticValues.scorePromptValue = 0;
            Controller_StaticValues.timerPromptValue = 0;
            Controller_StaticValues.moneyPromptValue = 0;

            Controller_StaticValues.currentWave = 0;
            Controller_StaticValues.switchToWave = 1;

            Controller_StaticValues.currentCustomerCount = 0;

            // Invoke delays the reload by one second of scaled time; currentGameState keeps its
            // value until the scene reloads.
            Invoke("ChangePosition", 1);
        }
    }

    /// <summary>
    /// Reloads the game scene by name, so the scene must be included in the build.
    /// </summary>
    void ChangePosition() {
        Application.LoadLevel("Scene_Game");
    }

    /// <summary>
    /// Unlike restart, this loads the main menu at once. It also sets the state to NOTHING and
    /// resets carSpeed and currentRound_TimeLimit, the latter to 500.
    /// </summary>
    public void Clicked_MainMenu() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_Pause ||
            Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_GameOver) {

            NGUITools.SetActive(menu_GamePause, false);
            Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_NOTHING;

            Controller_StaticValues.whatIsCarDoing = 3;
            Controller_StaticValues.isCarHasCust = false;
            GameObject.Find("Controller_StaticValues").transform.
             GetComponent<Controller_StaticValues>().SetPrefabs_All();
            Controller_StaticValues.carSpeed = 0;
            Controller_StaticValues.currentTime = 0;

            Controller_StaticValues.showScorePrompt = false;
            Controller_StaticValues.showTimerPrompt = false;
            Controller_StaticValues.showMoneyPrompt = false;

            Controller_StaticValues.scorePromptValue = 0;
            Controller_StaticValues.timerPromptValue = 0;
            Controller_StaticValues.moneyPromptValue = 0;
            Controller_StaticValues.currentRound_TimeLimit = 500;
            Controller_StaticValues.currentWave = 0;

            Application.LoadLevel("Scene_MainMenu");
        }
    }

    /// <summary>
    /// A control can be chosen from the pause panel or the control-option panel; ChangeControls
    /// then refreshes the markers of whichever one is open, and the touch control.
    /// </summary>
    public void Clicked_JoyStick() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_Pause ||
            Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            Controller_StaticValues.currentControl = Controller_StaticValues.CONTROL_JoyStick;
            print("2");
            ChangeControls();
        }
    }

    public void Clicked_Tilt() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_Pause ||
            Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            Controller_StaticValues.currentControl = Controller_StaticValues.CONTROL_Tilt;
            print("1");
            ChangeControls();
        }
    }

    /// <summary>
    /// Toggles isControl_Show, with any value other than 1 becoming 1, and saves it under the
    /// isControl_Show PlayerPrefs key so the choice persists.
    /// </summary>
    public void Clicked_DontShow() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {

            if (Controller_StaticValues.isControl_Show == 1) {
                Controller_StaticValues.isControl_Show = 0;
            }
            else {
                Controller_StaticValues.isControl_Show = 1;
            }
            PlayerPrefs.SetInt("isControl_Show", Controller_StaticValues.isControl_Show);

            ChangeDontShow();
        }
    }

    /// <summary>
    /// Closes both option panels, switches to running and shows the handbrake variant for the
    /// chosen control.
    /// </summary>
    public void Clicked_OkControl() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            NGUITools.SetActive(menu_ControlOption, false);
            NGUITools.SetActive(menu_FareOption, false);

            NGUITools.SetActive(menu_GamePlay, true);
            Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_Running;

            if (Controller_StaticValues.currentControl == Controller_StaticValues.CONTROL_JoyStick)
            {
                print("1");
                NGUITools.SetActive(handBrake, false);
                NGUITools.SetActive(handBrake_Mid, true);
            }
            else
            {
                print("2");
                NGUITools.SetActive(handBrake, true);
                NGUITools.SetActive(handBrake_Mid, false);
            }
        }
    }

    /// <summary>
    /// Each fare handler, 1 to 9, copies the matching CAT_ and F_ constants into the session,
    /// records the index for the highlight and shows a message. Apart from the index and the
    /// message text, they are identical.
    /// </summary>
    public void Clicked_Fare_1() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            Controller_StaticValues.currentCat = Controller_StaticValues.CAT_1;
            Controller_StaticValues.currentCustomerFare = Controller_StaticValues.F_1;
            currentSelectedFare = 1;
            ChangeFareSelection();
            // Controller_Message is looked up on every click, so an object of that name must exist
            // in the scene.
            GameObject.Find("Controller_Message").transform.
                GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 5$ for each delivery. You will Get 60 Seconds.");
        }
    }

    public void Clicked_Fare_2() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            Controller_StaticValues.currentCat = Controller_StaticValues.CAT_2;
            Controller_StaticValues.currentCustomerFare = Controller_StaticValues.F_2;
            currentSelectedFare = 2;
            ChangeFareSelection();
            GameObject.Find("Controller_Message").transform.
                GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 10$ for each delivery. You will Get 90 Seconds. ");
        }
    }

    public void Clicked_Fare_3() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            Controller_StaticValues.currentCat = Controller_StaticValues.CAT_3;
            Controller_StaticValues.currentCustomerFare = Controller_StaticValues.F_3;
            currentSelectedFare = 3;
            ChangeFareSelection();
            GameObject.Find("Controller_Message").transform.
                GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 14$ for each delivery. You will Get 120 Seconds. ");
        }
    }

    public void Clicked_Fare_4() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            Controller_StaticValues.currentCat = Controller_StaticValues.CAT_4;
            Controller_StaticValues.currentCustomerFare = Controller_StaticValues.F_4;
            currentSelectedFare = 4;
            ChangeFareSelection();
            GameObject.Find("Controller_Message").transform.
                GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 22$ for each delivery. You will Get 150 Seconds.");
        }
    }

    public void Clicked_Fare_5() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            Controller_StaticValues.currentCat = Controller_StaticValues.CAT_5;
            Controller_StaticValues.currentCustomerFare = Controller_StaticValues.F_5;
            currentSelectedFare = 5;
            ChangeFareSelection();
            GameObject.Find("Controller_Message").transform.
                GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 29$ for each delivery. You will Get 160 Seconds.");
        }
    }

    public void Clicked_Fare_6() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            Controller_StaticValues.currentCat = Controller_StaticValues.CAT_6;
            Controller_StaticValues.currentCustomerFare = Controller_StaticValues.F_6;
            currentSelectedFare = 6;
            ChangeFareSelection();
            GameObject.Find("Controller_Message").transform.
                GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 34$ for each delivery. You will Get 170 Seconds.");
        }
    }

    public void Clicked_Fare_7() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            Controller_StaticValues.currentCat = Controller_StaticValues.CAT_7;
            Controller_StaticValues.currentCustomerFare = Controller_StaticValues.F_7;
            currentSelectedFare = 7;
            ChangeFareSelection();
            GameObject.Find("Controller_Message").transform.
                GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 39$ for each delivery. You will Get 180 Seconds.");
        }
    }

    public void Clicked_Fare_8() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            Controller_StaticValues.currentCat = Controller_StaticValues.CAT_8;
            Controller_StaticValues.currentCustomerFare = Controller_StaticValues.F_8;
            currentSelectedFare = 8;
            ChangeFareSelection();
            GameObject.Find("Controller_Message").transform.
                GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 44$ for each delivery. You will Get 190 Seconds.");
        }
    }

    public void Clicked_Fare_9() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            Controller_StaticValues.currentCat = Controller_StaticValues.CAT_9;
            Controller_StaticValues.currentCustomerFare = Controller_StaticValues.F_9;
            currentSelectedFare = 9;
            ChangeFareSelection();
            GameObject.Find("Controller_Message").transform.
                GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 50$ for each delivery. You will Get 200 Seconds.");
        }
    }

    /// <summary>
    /// Same exit as Clicked_OkControl, but it does not change whether the control panel is active.
    /// </summary>
    public void Clicked_OkFare() {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption) {
            NGUITools.SetActive(menu_FareOption, false);
            NGUITools.SetActive(menu_GamePlay, true);
            Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_Running;

            if (Controller_StaticValues.currentControl == Controller_StaticValues.CONTROL_JoyStick)
            {
                NGUITools.SetActive(handBrake, false);
                NGUITools.SetActive(handBrake_Mid, true);
            }
            else
            {
                NGUITools.SetActive(handBrake, true);
                NGUITools.SetActive(handBrake_Mid, false);
            }
        }
    }

    #region Supper Methods

    /// <summary>
    /// Walks fare_1 to fare_9 under the fare panel and shows the isSelected marker only on the
    /// child whose number equals currentSelectedFare. Every child must exist; otherwise FindChild
    /// returns null and the access throws.
    /// </summary>
    void ChangeFareSelection() {
        for (int i = 1; i < 10; i++) {
            if (i == currentSelectedFare)
            {
                menu_FareOption.transform.FindChild("fare_" + i).transform.FindChild("isSelected").transform.localScale =
                 new Vector3(1, 1, 1);

            }
            else {
                menu_FareOption.transform.FindChild("fare_" + i).transform.FindChild("isSelected").transform.localScale = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Refreshes the markers only of the panel that matches the current state; in any other state
    /// no marker changes. The touch control is shown or hidden in every case.
    /// </summary>
    void ChangeControls()
    {
        if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_Pause)
        {
            // Only control_1 and control_2 are visited, and their numbers are compared with
            // currentControl, so the child numbering must match the control constants.
            for (int i = 1; i < 3; i++)
            {
                if (i == Controller_StaticValues.currentControl)
                {
                    // For the child whose number equals currentControl, the isSelected marker is
                    // scaled to zero; the other child's marker is shown at full scale.
                    menu_GamePause.transform.FindChild("Background_Pause/control_" + i).transform.
                        FindChild("isSelected").transform.localScale = Vector3.zero;
                }
                else
                {
                    menu_GamePause.transform.FindChild("Background_Pause/control_" + i).transform.
                        FindChild("isSelected").transform.localScale = new Vector3(1, 1, 1);
                }
            }
        }
        else if (Controller_StaticValues.currentGameState == Controller_StaticValues.STATE_ControlOption)
        {
            for (int i = 1; i < 3; i++)
            {
                if (i == Controller_StaticValues.currentControl)
                {
                    menu_ControlOption.transform.FindChild("control_" + i).transform.FindChild("isSelected").transform.localScale = Vector3.zero;
                }
                else
                {
                    menu_ControlOption.transform.FindChild("control_" + i).transform.FindChild("isSelected").transform.localScale = new Vector3(1, 1, 1);
                }
            }
        }
        if (Controller_StaticValues.currentControl == Controller_StaticValues.CONTROL_JoyStick) NGUITools.SetActive(touchControl, true);
        else NGUITools.SetActive(touchControl, false);

    }

    void ChangeDontShow()
    {
        // The tick mark is hidden while isControl_Show is 1 and shown when it is 0, so it reflects
        // the don't-show choice.
        if (Controller_StaticValues.isControl_Show == 1)
        {
            menu_ControlOption.transform.FindChild("Button_DontShowAgain/tickMark").transform.localScale = Vector3.zero;
        }
        else
        {
            menu_ControlOption.transform.FindChild("Button_DontShowAgain/tickMark").transform.localScale = new Vector3(1, 1, 1);
        }
    }

    #endregion

    #endregion

    /// <summary>
    /// Stops the car, switches to the game-over panel and adds one to show_fulladscounter on
    /// gamelogic_engine.
    /// </summary>
    public void SetGameOver() {
		Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_GameOver;
		NGUITools.SetActive(menu_GamePlay, false);
		NGUITools.SetActive(menu_GameOver, true);

		GameObject.Find("Car").rigidbody.velocity = Vector3.zero;
		GameObject.Find("Car").rigidbody.angularVelocity = Vector3.zero;
        gamelogic_engine.show_fulladscounter = gamelogic_engine.show_fulladscounter + 1;
        // The stored high score is submitted only if it is positive and not below the current
        // score; with highScore at 0 nothing is sent.
        if (Controller_StaticValues.highScore >= Controller_StaticValues.currentScore && Controller_StaticValues.highScore > 0)
        {
            leaderBoard(Controller_StaticValues.highScore);
        }
	}

    //leaderboard
    private void leaderBoard(int score)
    {
        // Makes two calls through Unity's AndroidJavaClass. The first reads a login flag from the
        // static ctx object, and the second submits the score with the label Best Score only if
        // that flag is true. The using blocks release the Java references after each call.
        using (var unityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (var activity = unityPlayer.GetStatic<AndroidJavaObject>("ctx"))
            {
                is_login = activity.Call<bool>("isLogin");

            }
        }
        if (is_login == true)
        {
            using (var unityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
            {
                using (var activity = unityPlayer.GetStatic<AndroidJavaObject>("ctx"))
                {
                    activity.Call("submitScoreOnGBoard", score, "Best Score");
                }
            }

        }
    }

    #region TUTORIAL SCREEN

    /// <summary>
    /// Leaves the tutorial the same way Start does when the tutorial is skipped: to the control
    /// options if isControl_Show is 1, otherwise straight to driving.
    /// </summary>
    public void Clicked_Tutorial_Done()
    {
        NGUITools.SetActive(tutorialParent, false);
        if (Controller_StaticValues.isControl_Show == 1)
        {
            NGUITools.SetActive(menu_ControlOption, true);
            Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_ControlOption;
            ChangeControls();
            ChangeDontShow();
        }
        else
        {
            NGUITools.SetActive(menu_FareOption, false);
            NGUITools.SetActive(menu_GamePlay, true);
            Controller_StaticValues.currentGameState = Controller_StaticValues.STATE_Running;

            if (Controller_StaticValues.currentControl == Controller_StaticValues.CONTROL_JoyStick)
            {
                NGUITools.SetActive(handBrake, false);
                NGUITools.SetActive(handBrake_Mid, true);
            }
            else
            {
                NGUITools.SetActive(handBrake, true);
                NGUITools.SetActive(handBrake_Mid, false);
            }
        }
    }

    /// <summary>
    /// Advances one screen and stops at 7. SwitchTutorialScreen always redraws, so Next on the last
    /// screen just shows that screen again.
    /// </summary>
    public void Clicked_Tutorial_Next()
    {
        switch(currentTutorialScreen){
            case tutorialScreen_1:
                currentTutorialScreen = tutorialScreen_2;
                break;
            case tutorialScreen_2:
                currentTutorialScreen = tutorialScreen_3;
                break;
            case tutorialScreen_3:
                currentTutorialScreen = tutorialScreen_4;
                break;
            case tutorialScreen_4:
                currentTutorialScreen = tutorialScreen_5;
                break;
            case tutorialScreen_5:
                currentTutorialScreen = tutorialScreen_6;
                break;
            case tutorialScreen_6:
                currentTutorialScreen = tutorialScreen_7;
                break;
            case tutorialScreen_7:
                break;
        }
        SwitchTutorialScreen();
    }

    /// <summary>
    /// Steps back one screen and stops at 1, then redraws.
    /// </summary>
    public void Clicked_Tutorial_Back()
    {
        print("AAAAA ");
        switch (currentTutorialScreen)
        {
            case tutorialScreen_1:
                break;
            case tutorialScreen_2:
                currentTutorialScreen = tutorialScreen_1;
                break;
            case tutorialScreen_3:
                currentTutorialScreen = tutorialScreen_2;
                break;
            case tutorialScreen_4:
                currentTutorialScreen = tutorialScreen_3;
                break;
            case tutorialScreen_5:
                currentTutorialScreen = tutorialScreen_4;
                break;
            case tutorialScreen_6:
                currentTutorialScreen = tutorialScreen_5;
                break;
            case tutorialScreen_7:
                currentTutorialScreen = tutorialScreen_6;
                break;
        }
        SwitchTutorialScreen();
    }

    /// <summary>
    /// Hides every tutorial panel and both navigation buttons, then activates the panel for
    /// currentTutorialScreen; a value outside 1 to 7 leaves all panels hidden.
    /// </summary>
    void SwitchTutorialScreen()
    {
        NGUITools.SetActive(tutorial_1, false);
        NGUITools.SetActive(tutorial_2, false);
        NGUITools.SetActive(tutorial_3, false);
        NGUITools.SetActive(tutorial_4, false);
        NGUITools.SetActive(tutorial_5, false);
        NGUITools.SetActive(tutorial_6, false);
        NGUITools.SetActive(tutorial_7, false);
        NGUITools.SetActive(tutorial_8, false);
        NGUITools.SetActive(tutorial_Back, false);
        NGUITools.SetActive(tutorial_Next, false);

        switch (currentTutorialScreen)
        {
            case tutorialScreen_1:
                NGUITools.SetActive(tutorial_1, true);
                break;
            case tutorialScreen_2:
                NGUITools.SetActive(tutorial_2, true);
                break;
            case tutorialScreen_3:
                NGUITools.SetActive(tutorial_3, true);
                break;
            case tutorialScreen_4:
                NGUITools.SetActive(tutorial_4, true);
                break;
            case tutorialScreen_5:
                NGUITools.SetActive(tutorial_5, true);
                break;
            case tutorialScreen_6:
                NGUITools.SetActive(tutorial_7, true);
                break;
            case tutorialScreen_7:
                NGUITools.SetActive(tutorial_8, true);
                break;
        }


        // Back is hidden on screen 1 and Next on screen 7, so the buttons never offer a step past
        // either end.
        if (currentTutorialScreen == tutorialScreen_1)
        {
            NGUITools.SetActive(tutorial_Back, false);
            NGUITools.SetActive(tutorial_Next, true);
        }
        else if (currentTutorialScreen == tutorialScreen_7)
        {
            NGUITools.SetActive(tutorial_Back, true);
            NGUITools.SetActive(tutorial_Next, false);
        }
        else
        {
            NGUITools.SetActive(tutorial_Back, true);
            NGUITools.SetActive(tutorial_Next, true);
        }
        
    }


    #endregion
}
