/*
 * Tests the game scene's GUI controller through a whole round: the tutorial, control and fare
 * options, HUD pedals and speedometer, the timed bonus button, stats, pause, restart, main menu
 * and game over. Game boots, sets whether the tutorial shows before Scene_Game loads and returns
 * the controller; Running also clicks OK on the control options so the round is running. The tests
 * drive the controller's click and press handlers, read Controller_StaticValues, PlayerPrefs and
 * what is shown, and measure time by waiting on Host.
 */
using UnityEngine;
using Xunit;

public class GameTests {

	/// <summary>
	/// showTut is set before the scene loads, so the new scene opens either on the tutorial or on
	/// the control options.
	/// </summary>
	static Controller_GUIController Game (bool tutorial = false) {
		Play.Boot();
		Controller_StaticValues.showTut = tutorial;
		Play.Go("Scene_Game");
		return Play.Script<Controller_GUIController>("Controller_GUIController");
	}

	static Controller_GUIController Running () {
		Controller_GUIController gui = Game();
		gui.Clicked_OkControl();
		return gui;
	}

	/// <summary>
	/// Returns the x scale of an element; the selection markers and tick mark read 1 when shown and
	/// 0 when hidden.
	/// </summary>
	static float Scale (string path) {
		return Play.Find(path).localScale.x;
	}

	/// <summary>
	/// The tutorial opens on tutorial_1 with Next showing and Back hidden.
	/// </summary>
	[Fact]
	public void Tutorial_steps_through_its_screens_and_closes_to_the_control_options () {
		Controller_GUIController gui = Game(true);
		Assert.True(Play.Shown("Tutorial/tutorial_1"));
		Assert.True(Play.Shown("Tutorial/Next"));
		Assert.False(Play.Shown("Tutorial/Back"));
		// Each Next click moves to the next screen in this list: tutorial_6 is passed over, and
		// the last click stays on tutorial_8 and hides Next.
		string[] shown = {"tutorial_2", "tutorial_3", "tutorial_4", "tutorial_5", "tutorial_7", "tutorial_8", "tutorial_8"};
		foreach(string screen in shown) {
			gui.Clicked_Tutorial_Next();
			Assert.True(Play.Shown("Tutorial/" + screen));
			Assert.True(Play.Shown("Tutorial/Back"));
		}
		Assert.False(Play.Shown("Tutorial/Next"));
		Assert.False(Play.Shown("Tutorial/tutorial_6"));
		// Seven Back clicks undo the seven Next clicks, returning to tutorial_1 with Back hidden
		// again.
		for(int i = 0; i < 7; i++) gui.Clicked_Tutorial_Back();
		Assert.True(Play.Shown("Tutorial/tutorial_1"));
		Assert.False(Play.Shown("Tutorial/Back"));
		// Closing the tutorial moves the game into the control option state.
		gui.Clicked_Tutorial_Done();
		Assert.False(Play.Shown("UI Root/Tutorial"));
		Assert.True(Play.Shown("menu_ControlOption/Control_Option"));
		Assert.Equal(Controller_StaticValues.STATE_ControlOption, Controller_StaticValues.currentGameState);
	}

	[Fact]
	public void Control_options_choose_the_control_and_dont_show_again_starts_the_next_game_in_the_hud () {
		Controller_GUIController gui = Game();
		Assert.True(Play.Shown("menu_ControlOption/Control_Option"));
		// Choosing the joystick scales up control_1's marker and activates the touch control;
		// choosing tilt swaps the markers and deactivates it.
		gui.Clicked_JoyStick();
		Assert.Equal(Controller_StaticValues.CONTROL_JoyStick, Controller_StaticValues.currentControl);
		Assert.Equal(new[] {1f, 0f}, new[] {Scale("UI Root/menu_ControlOption/Control_Option/control_1/isSelected"), Scale("UI Root/menu_ControlOption/Control_Option/control_2/isSelected")});
		Assert.True(gui.touchControl.activeSelf);
		gui.Clicked_Tilt();
		Assert.Equal(new[] {0f, 1f}, new[] {Scale("UI Root/menu_ControlOption/Control_Option/control_1/isSelected"), Scale("UI Root/menu_ControlOption/Control_Option/control_2/isSelected")});
		Assert.False(gui.touchControl.activeSelf);
		// Don't show again ticks its mark and stores isControl_Show as 0.
		gui.Clicked_DontShow();
		Assert.Equal(1f, Scale("UI Root/menu_ControlOption/Control_Option/Button_DontShowAgain/tickMark"));
		Assert.Equal(0, PlayerPrefs.GetInt("isControl_Show"));
		gui.Clicked_JoyStick();
		gui.Clicked_OkControl();
		Assert.Equal(Controller_StaticValues.STATE_Running, Controller_StaticValues.currentGameState);
		Assert.True(Play.Shown("UI Root/GamePlay"));
		Assert.False(Play.Shown("menu_ControlOption/Control_Option"));
		// With the joystick chosen, only the middle handbrake is active.
		Assert.Equal(new[] {false, true}, new[] {NGUITools.GetActive(gui.handBrake), NGUITools.GetActive(gui.handBrake_Mid)});

		// After a relaunch the game goes straight into the running HUD, skipping the control
		// options, and this time shows the normal handbrake instead of the middle one.
		Play.Launch();
		Play.Go("Scene_Game");
		gui = Play.Script<Controller_GUIController>("Controller_GUIController");
		Assert.True(Play.Shown("UI Root/GamePlay"));
		Assert.False(Play.Shown("menu_ControlOption/Control_Option"));
		Assert.Equal(Controller_StaticValues.STATE_Running, Controller_StaticValues.currentGameState);
		Assert.Equal(new[] {true, false}, new[] {NGUITools.GetActive(gui.handBrake), NGUITools.GetActive(gui.handBrake_Mid)});
	}

	[Fact]
	public void Fares_set_the_category_and_fare_and_tell_it_in_the_lower_message () {
		Controller_GUIController gui = Game();
		// Fare 4 sets category 4 and a fare of 22, marks only fare_4 among fares 1 to 9, and
		// reports 22$ and 150 seconds in the lower message.
		gui.Clicked_Fare_4();
		Assert.Equal(new[] {4, 22}, new[] {Controller_StaticValues.currentCat, Controller_StaticValues.currentCustomerFare});
		for(int i = 1; i < 10; i++) Assert.Equal(i == 4 ? 1f : 0f, Scale("UI Root/menu_ControlOption/FareOption/fare_" + i + "/isSelected"));
		Assert.Equal("You Will Get 22$ for each delivery. You will Get 150 Seconds.", Play.Script<UILabel>("Sprite_LowerMessage/message").text);
		Assert.True(Play.Script<Animation>("Sprite_LowerMessage").IsPlaying("showLowerMessage"));
		gui.Clicked_OkFare();
		Assert.Equal(Controller_StaticValues.STATE_Running, Controller_StaticValues.currentGameState);
		Assert.True(Play.Shown("UI Root/GamePlay"));
		// Once the round is running, fare buttons no longer change the fare.
		gui.Clicked_Fare_9();
		Assert.Equal(22, Controller_StaticValues.currentCustomerFare);
	}

	[Fact]
	public void Speedometer_follows_the_speed_and_pedals_grow_while_pressed () {
		Controller_GUIController gui = Running();
		// A speed of 40 fills half of each speedometer bar.
		Controller_StaticValues.carSpeed = 40;
		gui.onPress_Acc();
		gui.onPress_HB();
		Host.Frame();
		Assert.Equal(new[] {0.5f, 0.5f}, new[] {gui.speed_leftBar.fillAmount, gui.speed_rightBar.fillAmount});
		// Pressed pedals scale to 1.1 while the brake stays at 1; pressing the handbrake scales
		// both handbrake buttons.
		Assert.Equal(new[] {1.1f, 1f, 1.1f, 1.1f}, new[] {gui.accelerator.transform.localScale.x, gui.brake.transform.localScale.x,
			gui.handBrake.transform.localScale.x, gui.handBrake_Mid.transform.localScale.x});
		gui.onRelease_Acc();
		gui.onRelease_HB();
		gui.onPress_Brake();
		Host.Frame();
		Assert.Equal(new[] {1f, 1.1f, 1f}, new[] {gui.accelerator.transform.localScale.x, gui.brake.transform.localScale.x, gui.handBrake.transform.localScale.x});
		gui.onRelease_Brake();
		// Releasing the brake clears isBrakePressed.
		Assert.False(Controller_StaticValues.isBrakePressed);
	}

	[Fact]
	public void Bonus_button_shows_every_180_seconds_of_running_and_gives_10_money () {
		Controller_GUIController gui = Running();
		// The button is still hidden after 179 seconds of running and shows at 180.
		Host.Wait(179);
		Assert.False(NGUITools.GetActive(gui.bonusButton));
		Host.Wait(1);
		Assert.True(NGUITools.GetActive(gui.bonusButton));
		// Clicking it adds 10 money, sets the money prompt to 10, shows that prompt and hides the
		// button.
		gui.Clicked_BonusButton();
		Assert.Equal(new[] {10, 10}, new[] {Controller_StaticValues.currentMoney, Controller_StaticValues.moneyPromptValue});
		Assert.True(Controller_StaticValues.showMoneyPrompt);
		Assert.False(NGUITools.GetActive(gui.bonusButton));
		// The 180-second count starts again from the click.
		Host.Wait(179);
		Assert.False(NGUITools.GetActive(gui.bonusButton));
		Host.Wait(1);
		Assert.True(NGUITools.GetActive(gui.bonusButton));
	}

	[Fact]
	public void Stats_show_in_turn_every_ten_seconds_and_all_values_are_saved () {
		Running();
		Controller_StaticValues.totalDistance = 12;
		Controller_StaticValues.totalCrash = 3;
		Controller_StaticValues.totalDelivery = 4;
		Controller_StaticValues.currentMoney = 33;
		UILabel header = Play.Script<UILabel>("Stat/header"), data = Play.Script<UILabel>("Stat/data");
		// Nothing is shown in the header during the first 9.9 seconds.
		Host.Wait(9.9f);
		Assert.Equal("", header.text);
		// Each further 10 seconds shows the next stat; the fourth entry is distance again, so the
		// three stats repeat in turn.
		foreach(string[] stat in new[] {new[] {"Total Distance", "12"}, new[] {"Total Crash", "3"}, new[] {"Total Delivery", "4"}, new[] {"Total Distance", "12"}}) {
			Host.Wait(10);
			Assert.Equal(stat, new[] {header.text, data.text});
		}
		Assert.True(Play.Script<Animation>("Stat").IsPlaying("ShowStat"));
		// Money and distance are written to PlayerPrefs.
		Assert.Equal(new[] {33, 12}, new[] {PlayerPrefs.GetInt("currentMoney"), PlayerPrefs.GetInt("totalDistance")});
	}

	[Fact]
	public void Pause_stops_the_car_and_the_clock_and_resume_gives_the_car_back_its_velocities () {
		Controller_GUIController gui = Game();
		Host.Wait(1);
		// The clock does not run while the control options are open.
		Assert.Equal(0f, Controller_StaticValues.currentTime);
		gui.Clicked_OkControl();
		Host.Wait(1);
		Rigidbody car = GameObject.Find("Car").rigidbody;
		car.velocity = new Vector3(1, 2, 3);
		car.angularVelocity = new Vector3(0, 1, 0);
		gui.onPress_Acc();
		// Escape pauses the game: the car's velocity is zeroed, the accelerator is released, and
		// the clock stays still for the next second.
		Host.KeyDown(KeyCode.Escape);
		Host.Frame();
		float time = Controller_StaticValues.currentTime;
		Assert.True(Play.Shown("UI Root/GamePause"));
		Assert.False(Play.Shown("UI Root/GamePlay"));
		Assert.Equal(Vector3.zero, car.velocity);
		Assert.False(Controller_StaticValues.isAccPressed);
		Host.Wait(1);
		Assert.Equal(time, Controller_StaticValues.currentTime);
		// Resume restores the velocity and angular velocity the car had before the pause.
		gui.Clicked_Resume();
		Assert.Equal(new Vector3(1, 2, 3), car.velocity);
		Assert.Equal(new Vector3(0, 1, 0), car.angularVelocity);
		Assert.True(Play.Shown("UI Root/GamePlay"));
		Assert.Equal(Controller_StaticValues.STATE_Running, Controller_StaticValues.currentGameState);
	}

	[Fact]
	public void Restart_resets_the_round_and_reloads_the_game_a_second_later () {
		Controller_GUIController gui = Running();
		// Restart while running does nothing; it only acts from the pause screen.
		gui.Clicked_Restart();
		Assert.Equal(Controller_StaticValues.STATE_Running, Controller_StaticValues.currentGameState);
		Host.Wait(5);
		Controller_StaticValues.currentWave = 7;
		Controller_StaticValues.currentMoney = 15;
		Controller_StaticValues.showTimerPrompt = true;
		gui.Clicked_Pause();
		gui.Clicked_Restart();
		// Restart resets wave, start group and time, sets switchToWave to 1, clears the timer
		// prompt and saves the money of 15.
		Assert.Equal(new[] {0, 1, 0}, new[] {Controller_StaticValues.currentWave, Controller_StaticValues.switchToWave, Controller_StaticValues.currentStartPoint_Group});
		Assert.Equal(0f, Controller_StaticValues.currentTime);
		Assert.False(Controller_StaticValues.showTimerPrompt);
		Assert.Equal(15, PlayerPrefs.GetInt("currentMoney"));
		Assert.False(Play.Shown("UI Root/GamePause"));
		// One second later the scene reloads: a new controller instance appears and the control
		// options show again.
		Host.Wait(1);
		Host.Frame();
		Assert.NotSame(gui, Play.Script<Controller_GUIController>("Controller_GUIController"));
		Assert.True(Play.Shown("menu_ControlOption/Control_Option"));
	}

	[Fact]
	public void Main_menu_from_pause_resets_the_round_and_loads_the_menu () {
		Controller_GUIController gui = Running();
		Controller_StaticValues.currentRound_TimeLimit = 60;
		Controller_StaticValues.carSpeed = 30;
		// Main menu while running is ignored; from pause it resets the round limit to 500 and the
		// car speed to 0, and the menu scene loads on the next frame.
		gui.Clicked_MainMenu();
		Assert.Equal(Controller_StaticValues.STATE_Running, Controller_StaticValues.currentGameState);
		gui.Clicked_Pause();
		gui.Clicked_MainMenu();
		Assert.Equal(new[] {500f, 0f}, new[] {(float)Controller_StaticValues.currentRound_TimeLimit, Controller_StaticValues.carSpeed});
		Host.Frame();
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Game_over_stops_the_car_counts_for_the_ads_submits_the_high_score_and_allows_restart () {
		Controller_GUIController gui = Running();
		// Game over zeroes the car's velocity and counts one step toward a full-screen ad.
		GameObject.Find("Car").rigidbody.velocity = new Vector3(5, 0, 0);
		gui.SetGameOver();
		Assert.True(Play.Shown("UI Root/GameOver"));
		Assert.False(Play.Shown("UI Root/GamePlay"));
		Assert.Equal(Vector3.zero, GameObject.Find("Car").rigidbody.velocity);
		Assert.Equal(1, gamelogic_engine.show_fulladscounter);
		// Without a login no score is submitted.
		Assert.DoesNotContain(Host.calls, call => call.StartsWith("submitScoreOnGBoard"));

		// With a login and a score of 70 equal to the high score, the score is submitted to the
		// board.
		Host.answers["isLogin"] = "true";
		Controller_StaticValues.highScore = 70;
		Controller_StaticValues.currentScore = 70;
		gui.SetGameOver();
		Assert.Contains("submitScoreOnGBoard(70, Best Score)", Host.calls);
		// Restart works from the game over screen and reloads the scene after a second.
		gui.Clicked_Restart();
		Host.Wait(1);
		Host.Frame();
		Assert.NotSame(gui, Play.Script<Controller_GUIController>("Controller_GUIController"));
	}
}
