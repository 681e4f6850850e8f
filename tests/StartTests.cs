/*
 * Checks the app's start-up and what survives across scenes and launches, using Play to boot, load
 * scenes and find objects. Each test starts with Play.Boot, which clears saved prefs and restores
 * the game's statics, so one test's values don't leak into the next. Host.calls is compared
 * against exact, ordered lists of calls the game made out, and Host.answers sets what those calls
 * return.
 */
using UnityEngine;
using Xunit;

public class StartTests {

	[Fact]
	public void Start_up_asks_the_activity_in_order_and_opens_the_main_menu () {
		Play.Boot();
		Host.Frame();
		Assert.Equal("Scene_Splash", Application.loadedLevelName);
		Assert.Equal(new[] {"hideAds(True)", "IntializeIntertital()", "setBuildForGplay(1)", "intailizeGPlusButton(0, 10, 20)",
			"intailizeGPlusText(#FEFBF6, Recommend us, 9)", "hideplusOneButton(True)", "set_AppId(YOUR_APP_ID)", "isLogin()",
			"onSignInButtonClicked()"}, Host.calls);
		// Cleared so the next assertion sees only the calls made during the wait.
		Host.calls.Clear();
		Host.Wait(3);
		Assert.Equal(new[] {"getInterval()", "hideSplashView()", "getInterval()", "getInterval()"}, Host.calls);

		Host.calls.Clear();
		Play.Go("Scene_MainMenu");
		Assert.True(Play.Shown("gamelogic_engine"));
		Assert.Equal(0.4f, GameObject.Find("Controller_StaticValues").audio.volume);
		Assert.Equal("play", Play.Script<UISprite>("Button_Current").spriteName);
		Assert.Equal("Help", Play.Script<UISprite>("Button_Prev").spriteName);
		Assert.Equal("Sound On", Play.Script<UISprite>("Button_Next").spriteName);
		// Of Detail_1 through Detail_6, only Detail_2 should be enabled.
		for(int i = 1; i < 7; i++) Assert.Equal(i == 2, Play.Script<UISprite>("Button_Current/Detail_" + i).enabled);
		Assert.Equal(new[] {"setAdLayout(1, 0)", "hideAds(False)", "hideplusOneButton(False)"}, Host.calls);
	}

	[Fact]
	public void Signed_in_at_start_no_sign_in_is_asked_and_the_ad_interval_poll_stops () {
		Play.Boot();
		// Set after Boot, so only calls made during the wait below get these answers.
		Host.answers["isLogin"] = "true";
		Host.answers["getInterval"] = "2";
		Host.Wait(3);
		Assert.DoesNotContain("onSignInButtonClicked()", Host.calls);
		// With an interval of 2 answered, getInterval is asked once and not polled again, and the
		// 2 lands in full_ads_counter.
		Assert.Single(Host.calls, "getInterval()");
		Assert.Equal(2, gamelogic_engine.full_ads_counter);
	}

	[Fact]
	public void Saved_values_are_read_back_by_the_next_launch () {
		Play.Boot();
		Controller_StaticValues values = Play.Script<Controller_StaticValues>("Controller_StaticValues");
		Assert.False(values.audio.mute);
		Controller_StaticValues.currentMoney = 120;
		Controller_StaticValues.highScore = 7;
		Controller_StaticValues.totalDistance = 1500;
		Controller_StaticValues.totalCrash = 60;
		Controller_StaticValues.totalDelivery = 11;
		Controller_StaticValues.totalCarValue = 3;
		Controller_StaticValues.isSound = 0;
		values.SetPrefabs_All();
		values.SetPrefab_isSound();

		// Launch keeps prefs but resets statics, so these values can only come back from what was
		// saved; isSound 0 comes back as muted audio.
		Play.Launch();
		Assert.Equal(new[] {120, 7, 1500, 60, 11, 3, 0}, new[] {Controller_StaticValues.currentMoney, Controller_StaticValues.highScore,
			Controller_StaticValues.totalDistance, Controller_StaticValues.totalCrash, Controller_StaticValues.totalDelivery,
			Controller_StaticValues.totalCarValue, Controller_StaticValues.isSound});
		Assert.True(Play.Script<Controller_StaticValues>("Controller_StaticValues").audio.mute);
	}

	[Fact]
	public void Persistent_objects_survive_every_load_and_are_not_doubled () {
		Play.Boot();
		foreach(string scene in new[] {"Scene_MainMenu", "Scene_Garage", "Scene_Game", "StoreScene"}) {
			Play.Go(scene);
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Single(Object.FindObjectsOfType(typeof(gamelogic_engine)));
			Assert.Single(Object.FindObjectsOfType(typeof(Controller_NonDestructible)));
		}
		Assert.Null(GameObject.Find("UI Root"));
	}
}
