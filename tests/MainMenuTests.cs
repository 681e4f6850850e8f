/*
 * Tests the main menu scene: the button carousel with arrows and drags, the options each button
 * opens, sound, achievements, licences, the leaderboard and share calls, the privacy policy and
 * the exit prompt. Menu boots, loads the scene and clears Host.calls, so each test compares only
 * the calls it causes itself. Touch drags or taps at screen coordinates and Key presses Escape,
 * each followed by a frame so the menu can handle the input.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests {

	static Controller_MainMenu Menu () {
		Play.Boot();
		Play.Go("Scene_MainMenu");
		Host.calls.Clear();
		return Play.Script<Controller_MainMenu>("Controller_MainMenu");
	}

	static string Sprite (string button) {
		return Play.Script<UISprite>("Butons_MainMenu/" + button).spriteName;
	}

	/// <summary>
	/// Presses at x0 and releases at x1 at height y, one frame apart; equal x values make a tap.
	/// </summary>
	static void Touch (float x0, float x1, float y) {
		Host.Press(x0, y);
		Host.Frame();
		Host.Release(x1, y);
		Host.Frame();
	}

	static void Key () {
		Host.KeyDown(KeyCode.Escape);
		Host.Frame();
	}

	[Fact]
	public void Carousel_moves_with_the_arrows_and_long_drags_only_on_the_main_menu () {
		Controller_MainMenu menu = Menu();
		menu.Clicked_Next();
		// One Next makes Sound On the current button, between play and Achivement, and enables
		// only the third of the six detail sprites.
		Assert.Equal(new[] {"play", "Sound On", "Achivement"}, new[] {Sprite("Button_Prev"), Sprite("Button_Current"), Sprite("Button_Next")});
		for(int i = 1; i < 7; i++) Assert.Equal(i == 3, Play.Script<UISprite>("Button_Current/Detail_" + i).enabled);
		Assert.True(Play.Script<Animation>("Button_Current").IsPlaying("Button"));
		menu.Clicked_Prev();
		Assert.Equal("play", Sprite("Button_Current"));
		// A 100-pixel drag to the left moves forward, a 70-pixel drag to the right does nothing,
		// and a 100-pixel drag to the right moves back.
		Touch(400, 300, 240);
		Assert.Equal("Sound On", Sprite("Button_Current"));
		Touch(400, 470, 240);
		Assert.Equal("Sound On", Sprite("Button_Current"));
		Touch(400, 500, 240);
		Assert.Equal("play", Sprite("Button_Current"));
		// Four Next clicks from play make Help current with play next, so the carousel wraps
		// round.
		for(int i = 0; i < 4; i++) menu.Clicked_Next();
		Assert.Equal(new[] {"Licence", "Help", "play"}, new[] {Sprite("Button_Prev"), Sprite("Button_Current"), Sprite("Button_Next")});
		// While About is open, Next does nothing, so Back returns to play as the current button.
		menu.Clicked_Next();
		menu.Clicked_About();
		menu.Clicked_Next();
		menu.Clicked_Back();
		Assert.Equal("play", Sprite("Button_Current"));
	}

	/// <summary>
	/// Two, three or four Next clicks put Achievements, Licences or Help in the middle; opening one
	/// hides the main menu and the plus-one button.
	/// </summary>
	[Theory]
	[InlineData(2, "UI Root/Achievment")]
	[InlineData(3, "UI Root/LicenseMenu")]
	[InlineData(4, "UI Root/HelpMenu")]
	public void Current_button_opens_its_option_and_hides_the_plus_one_button (int nexts, string opened) {
		Controller_MainMenu menu = Menu();
		for(int i = 0; i < nexts; i++) menu.Clicked_Next();
		menu.Clicked_CurrentButton();
		Assert.True(Play.Shown(opened));
		Assert.False(Play.Shown("UI Root/MainMenu"));
		Assert.Contains("hideplusOneButton(True)", Host.calls);
	}

	[Fact]
	public void Play_shows_the_turning_loading_screen_and_loads_the_garage_half_a_second_later () {
		// Play hides the menu and sets showTut; after 0.25 seconds the loading screen has turned
		// 20 degrees, and at 0.5 seconds the garage loads.
		Menu().Clicked_CurrentButton();
		Assert.False(Play.Shown("UI Root/MainMenu"));
		Assert.True(Controller_StaticValues.showTut);
		Host.Wait(0.25f);
		Assert.Equal(20f, GameObject.Find("UI Root/LoadingMenu").transform.eulerAngles.z, 3);
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
		Host.Wait(0.25f);
		Assert.Equal("Scene_Garage", Application.loadedLevelName);
	}

	[Fact]
	public void Sound_switches_the_music_off_and_on_and_is_saved () {
		Controller_MainMenu menu = Menu();
		AudioSource music = GameObject.Find("Controller_StaticValues").audio;
		// Sound off sets and saves 0, stops and mutes the music and shows no-sound; a second click
		// restores all of them.
		menu.Clicked_Sound();
		Assert.Equal(new object[] {0, 0, false, true, "no-sound"}, new object[] {Controller_StaticValues.isSound, PlayerPrefs.GetInt("isSound"), music.isPlaying, music.mute, Sprite("Button_Next")});
		menu.Clicked_Sound();
		Assert.Equal(new object[] {1, 1, true, false, "Sound On"}, new object[] {Controller_StaticValues.isSound, PlayerPrefs.GetInt("isSound"), music.isPlaying, music.mute, Sprite("Button_Next")});
	}

	[Fact]
	public void About_and_help_close_with_back_or_the_back_key_and_show_the_plus_one_button () {
		Controller_MainMenu menu = Menu();
		menu.Clicked_About();
		Assert.True(Play.Shown("UI Root/AboutMenu"));
		Assert.False(Play.Shown("UI Root/MainMenu"));
		// Back closes About and shows the plus-one button again; Escape closes Help the same way.
		menu.Clicked_Back();
		Assert.False(Play.Shown("UI Root/AboutMenu"));
		Assert.True(Play.Shown("UI Root/MainMenu"));
		Assert.Contains("hideplusOneButton(False)", Host.calls);
		menu.Clicked_Help();
		Key();
		Assert.False(Play.Shown("UI Root/HelpMenu"));
		Assert.True(Play.Shown("UI Root/MainMenu"));
	}

	[Fact]
	public void Achievements_show_the_locks_of_those_not_reached_and_their_details () {
		// These totals are set before the menu loads so that the achievements read them.
		Controller_StaticValues.totalDistance = 9999;
		Controller_StaticValues.totalCrash = 50;
		Controller_StaticValues.totalDelivery = 1000;
		Controller_StaticValues.totalCarValue = 2;
		Play.Go("Scene_MainMenu");
		Controller_MainMenu menu = Play.Script<Controller_MainMenu>("Controller_MainMenu");
		menu.Clicked_Achievment();
		UILabel detail = Play.Script<UILabel>("UI Root/Achievment/Detail");
		Assert.Equal("Press Any Achievment to see details. ", detail.text);
		// Eight achievements are unlocked, so GetLice returns 1 + 8 / 2, which is 5 with integer
		// division.
		bool[] unlocked = {true, false, false, false, true, false, false, false, true, true, true, true, true, true, false, false};
		for(int i = 1; i < 17; i++) Assert.Equal(!unlocked[i - 1], Play.Shown("Achieve_" + i + "/Background"));
		menu.Clicked_Achieve_16();
		Assert.Equal("HOT STREAK - Unlock 4th Engine", detail.text);
		Assert.Equal(1 + 8 / 2, Play.Script<Controller_AchieManager>("Controller_AchieManager").GetLice());
	}

	[Fact]
	public void Licences_page_within_one_to_nine_and_show_the_earned_ones_unlocked () {
		Controller_MainMenu menu = Menu();
		Controller_StaticValues.totalDistance = 1000;
		Controller_StaticValues.totalCrash = 100;
		Controller_StaticValues.totalCarValue = 2;
		menu.Clicked_License();
		// Licences open on Lic_1, and Prev at 1 or Next at 9 stays on that page.
		Assert.True(Play.Shown("LicenseMenu/Lic_1"));
		Assert.False(Play.Shown("Lic_1/Background"));
		menu.Clicked_PrevLicence();
		Assert.True(Play.Shown("LicenseMenu/Lic_1"));
		for(int lic = 2; lic < 10; lic++) {
			menu.Clicked_NextLicence();
			Assert.True(Play.Shown("LicenseMenu/Lic_" + lic));
			Assert.False(Play.Shown("LicenseMenu/Lic_" + (lic - 1)));
			// With these totals, licences 1 to 3 are unlocked and the rest show their lock
			// background.
			Assert.Equal(lic > 3, Play.Shown("Lic_" + lic + "/Background"));
		}
		menu.Clicked_NextLicence();
		Assert.True(Play.Shown("LicenseMenu/Lic_9"));
	}

	[Fact]
	public void Leaderboard_asks_to_sign_in_first_and_share_sends_the_game_link () {
		Controller_MainMenu menu = Menu();
		// Without a login the leaderboard asks for sign-in; once isLogin answers True it shows the
		// leaderboards.
		menu.Clicked_Facebook();
		Host.answers["isLogin"] = "True";
		menu.Clicked_Facebook();
		menu.Clicked_Share();
		Assert.Equal(new[] {"isLogin()", "onSignInButtonClicked()", "isLogin()", "onShowLeaderboardsRequested()",
			"ShareOption( check it out 'Frenzy Bus Driver' -https://play.google.com/store/apps/details?id=games.racing.fbd)"}, Host.calls);
	}

	[Fact]
	public void Privacy_policy_opens_scrolled_to_the_top_and_closes_with_back_or_the_back_key () {
		Controller_MainMenu menu = Menu();
		menu.OnPrivacyClick();
		UIScrollBar scroll = Play.Script<UIScrollBar>("Scroll Bar");
		// Each time the policy opens it scrolls back to the top, even after it was scrolled to
		// 0.6.
		Assert.Equal(0f, scroll.value);
		scroll.value = 0.6f;
		menu.OnprivacyBackClick();
		Assert.False(Play.Shown("UI Root/privacy_policy_prompt"));
		menu.OnPrivacyClick();
		Assert.Equal(0f, scroll.value);
		// Escape closes the policy and returns to the menu without opening the exit prompt.
		Key();
		Assert.False(Play.Shown("UI Root/privacy_policy_prompt"));
		Assert.True(Play.Shown("UI Root/MainMenu"));
		Assert.False(gamelogic_engine.is_show_prompt);
	}

	[Fact]
	public void Back_key_opens_the_exit_prompt_and_again_closes_it () {
		Menu();
		// Escape opens the exit prompt and hides ads; a second press closes it and shows them
		// again.
		Key();
		Assert.False(Play.Shown("UI Root/MainMenu"));
		Assert.True(gamelogic_engine.is_show_prompt);
		Key();
		Assert.True(Play.Shown("UI Root/MainMenu"));
		Assert.False(gamelogic_engine.is_show_prompt);
		Assert.Equal(new[] {"hideAds(True)", "hideAds(False)"}, Host.calls);
	}

	[Fact]
	public void Exit_prompt_buttons_exit_rate_show_the_games_and_go_back () {
		Menu();
		// The engine is fetched before the prompt opens so its games fields can be compared later.
		gamelogic_engine engine = Play.Script<gamelogic_engine>("gamelogic_engine");
		Key();
		// A tap at (60, 200) exits; interval requests are left out of the comparison.
		Touch(60, 60, 200);
		Assert.Equal(new[] {"hideAds(True)", "exit_Activity()"}, Host.calls.FindAll(call => call != "getInterval()"));
		Assert.False(gamelogic_engine.is_show_prompt);
		Host.Frame();
		Key();
		// Taps at (350, 190) and (350, 90) open the rate page and the developer page.
		Touch(350, 350, 190);
		Touch(350, 350, 90);
		Assert.Equal(new[] {"https://play.google.com/store/apps/details?id=com.example.racing",
			"https://play.google.com/store/apps/developer?id=Example%20Studio"}, Host.urls);
		Assert.Same(engine.download_games, engine.games);
		// After 30 frames the games image switches from download_games to more_games.
		for(int i = 0; i < 30; i++) Host.Frame();
		Assert.Same(engine.more_games, engine.games);
		// A tap at (700, 190) closes the prompt and returns to the main menu.
		Touch(700, 700, 190);
		Host.Frame();
		Assert.False(gamelogic_engine.is_show_prompt);
		Assert.True(Play.Shown("UI Root/MainMenu"));
	}
}
