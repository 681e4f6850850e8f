/*
 * Holds the game's shared state as static fields, so every script reads and writes the same values
 * whatever scene it runs in. Awake loads the saved totals and settings from PlayerPrefs. Update
 * advances the game clock only in STATE_Running. SetPrefabs_All and SetPrefab_isSound write values
 * back, so changes to money, score or totals outlast a launch only once one of them is called.
 */
using UnityEngine;

public class Controller_StaticValues : MonoBehaviour {

	//Values shared by every scene; this object is kept between scenes.

	//Game states
	public const int STATE_Running = 1;
	public const int STATE_Pause = 2;
	public const int STATE_GameOver = 3;
	public const int STATE_ControlOption = 4;
	public const int STATE_NOTHING = 5;

	//Controls
	public const int CONTROL_Tilt = 1;
	public const int CONTROL_JoyStick = 2;

	//Customer categories and their fares
	public const int CAT_1 = 1;
	public const int CAT_2 = 2;
	public const int CAT_3 = 3;
	public const int CAT_4 = 4;
	public const int CAT_5 = 5;
	public const int CAT_6 = 6;
	public const int CAT_7 = 7;
	public const int CAT_8 = 8;
	public const int CAT_9 = 9;

	public const int F_1 = 5;
	public const int F_2 = 10;
	public const int F_3 = 14;
	public const int F_4 = 22;
	public const int F_5 = 29;
	public const int F_6 = 34;
	public const int F_7 = 39;
	public const int F_8 = 44;
	public const int F_9 = 50;

	//Directions and point groups (Points_0 .. Points_11)
	public const int DIR_LEFT = 1;
	public const int Points_A = 0;
	public const int Points_L = 11;

	//Car
	public static float carSpeed;
	public static float carSpeed_Top = 80;
	public static float carSpeed_TopTemp = 80;
	public static float carSTEER_Max;
	public static float carSTEER_Min;
	public static int carGear;
	public static int carTexture;
	public static int tyreTexture;
	/// <summary>
	/// Starts at 1, so the first engine goal of Controller_AchieManager (carValueGoals[0] is 1)
	/// counts as met from the first launch, unless a saved value overrides it.
	/// </summary>
	public static int totalCarValue = 1;
	public static int whatIsCarDoing;
	public static bool isCarHasCust;

	//Input
	public static int currentControl = CONTROL_Tilt;
	public static int isControl_Show = 1;
	public static bool isAccPressed;
	public static bool isBrakePressed;
	public static bool isHBPressed;

	//Game
	public static int currentGameState;
	public static int currentLoadedScene;
	public static float currentTime;
	public static bool showTut;
	public static int isSound = 1;
	public static int currentMoney;
	public static int currentScore;
	public static int highScore;
	public static int totalDistance;
	public static int totalCrash;
	public static int totalDelivery;

	//Customers and rounds
	public static int currentCat;
	public static int currentCustomerFare;
	public static int currentCustomerCount;
	public static int currentDirection;
	public static int currentGap;
	public static int currentStartPoint;
	public static int currentStartPoint_Group;
	public static int currentEndPoint;
	public static int currentRound_TimeLimit = 500;
	public static int current_TimeLimit;
	public static int currentWave;
	public static int switchToWave = 1;
	public static int totalPickAvailable;
	public static int totalDropAvailable;

	//Prompts
	public static bool showScorePrompt;
	public static bool showTimerPrompt;
	public static bool showMoneyPrompt;
	public static int scorePromptValue;
	public static int timerPromptValue;
	public static int moneyPromptValue;

	void Awake () {
		// Each read passes the field's current value as the default, so a key never saved keeps
		// the initializer: on a first launch totalCarValue and isSound stay 1 and the totals stay
		// 0.
		currentMoney = PlayerPrefs.GetInt("currentMoney", currentMoney);
		highScore = PlayerPrefs.GetInt("highScore", highScore);
		totalDistance = PlayerPrefs.GetInt("totalDistance", totalDistance);
		totalCrash = PlayerPrefs.GetInt("totalCrash", totalCrash);
		totalDelivery = PlayerPrefs.GetInt("totalDelivery", totalDelivery);
		totalCarValue = PlayerPrefs.GetInt("totalCarValue", totalCarValue);
		isSound = PlayerPrefs.GetInt("isSound", isSound);
		isControl_Show = PlayerPrefs.GetInt("isControl_Show", isControl_Show);

		// Only 0 mutes; any other saved value leaves the AudioSource on this object as it was.
		if(isSound == 0)
			audio.mute = true;
	}

	// Game time runs only while the game is running.
	void Update () {
		// currentTime is never reset in this class, so it counts running time from whatever
		// another script last set it to; pause, game-over and option states freeze it.
		if(currentGameState == STATE_Running)
			currentTime += Time.deltaTime;
	}

	/// <summary>
	/// Writes only the six progress values; isSound has its own method, and isControl_Show, though
	/// read in Awake, is written by neither method here.
	/// </summary>
	public void SetPrefabs_All () {
		PlayerPrefs.SetInt("currentMoney", currentMoney);
		PlayerPrefs.SetInt("highScore", highScore);
		PlayerPrefs.SetInt("totalDistance", totalDistance);
		PlayerPrefs.SetInt("totalCrash", totalCrash);
		PlayerPrefs.SetInt("totalDelivery", totalDelivery);
		PlayerPrefs.SetInt("totalCarValue", totalCarValue);
	}

	public void SetPrefab_isSound () {
		PlayerPrefs.SetInt("isSound", isSound);
	}
}
