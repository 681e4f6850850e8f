/*
 * Tests the garage scene: saving and loading which upgrades are unlocked and selected, sliding
 * option panels, selecting and buying items, leaving the scene, and the turning wheels. Each
 * category keeps a four-entry unlock array under <cat>_TotalUnlocked and an index under
 * <cat>_CurrentSelected in PlayerPrefs. The tests set these before the scene loads, or read them
 * back after clicks, and check what is shown, the meters, the textures and the car values in
 * Controller_StaticValues.
 */
using UnityEngine;
using Xunit;

public class GarageTests {

	static Controller_Garage Garage () {
		Play.Boot();
		Play.Go("Scene_Garage");
		return Play.Script<Controller_Garage>("Controller_Garage");
	}

	/// <summary>
	/// True only when the colliders of Button_Option_1 to 4 under the panel are all enabled; the
	/// buy prompt turns them off.
	/// </summary>
	static bool CollidersOn (string panel) {
		for(int i = 1; i < 5; i++) {
			if(!Play.Script<Collider>(panel + "/Button_Option_" + i).enabled) return false;
		}
		return true;
	}

	[Fact]
	public void First_garage_saves_the_default_unlocks_and_a_later_garage_reads_the_saved_ones () {
		Play.Boot();
		Play.Go("Scene_Garage");
		// With nothing saved, every category stores only its first item as unlocked and index 0 as
		// selected.
		foreach(string cat in new[] {"speed", "texture", "steer", "repair", "tyre"}) {
			Assert.Equal(new[] {1, 0, 0, 0}, PlayerPrefsX.GetIntArray(cat + "_TotalUnlocked"));
			Assert.Equal(0, PlayerPrefs.GetInt(cat + "_CurrentSelected"));
		}
		Assert.False(Play.Shown("UI Root/Options_TopSpeed/Button_Option_1/IsLocked"));
		Assert.True(Play.Shown("UI Root/Options_TopSpeed/Button_Option_2/IsLocked"));

		// A saved speed index of 2 selects option 3, sets a top speed of 120 and fills the meter
		// to 0.75, that is 3 of 4; texture index 3 fills its meter and puts car_4 on the body.
		PlayerPrefsX.SetIntArray("speed_TotalUnlocked", new[] {1, 1, 1, 0});
		PlayerPrefs.SetInt("speed_CurrentSelected", 2);
		PlayerPrefsX.SetIntArray("texture_TotalUnlocked", new[] {1, 0, 0, 1});
		PlayerPrefs.SetInt("texture_CurrentSelected", 3);
		Play.Launch();
		Play.Go("Scene_Garage");
		Assert.Equal(120f, Controller_StaticValues.carSpeed_Top);
		Assert.False(Play.Shown("UI Root/Options_TopSpeed/Button_Option_3/IsLocked"));
		Assert.True(Play.Shown("UI Root/Options_TopSpeed/Button_Option_4/IsLocked"));
		for(int i = 1; i < 5; i++) Assert.Equal(i == 3, Play.Shown("UI Root/Options_TopSpeed/Button_Option_" + i + "/IsSelected"));
		Assert.Equal(0.75f, Play.Script<UISprite>("Button_HandleTopSpeed/CurrentValue/Meter").fillAmount);
		Assert.Equal(1f, Play.Script<UISprite>("Button_HandleTexture/CurrentValue/Meter").fillAmount);
		Assert.Equal("car_4", Play.Script<Renderer>("Car/Body").materials[0].GetTexture("_MainTex").name);
		// The tyre index stays at 0, which puts car_1 on the wheel.
		Assert.Equal("car_1", Play.Script<Renderer>("Car/FR_Wheel").sharedMaterial.GetTexture("_MainTex").name);
	}

	[Fact]
	public void Panels_slide_in_and_out () {
		Controller_Garage garage = Garage();
		// Opening another panel slides the open one out; OK slides its own panel out, and it can
		// slide in again.
		garage.Clicked_GetSpeedOptions();
		Assert.True(Play.Script<Animation>("Options_TopSpeed").IsPlaying("Options_In"));
		garage.Clicked_GetSteerOptions();
		Assert.True(Play.Script<Animation>("Options_TopSpeed").IsPlaying("Options_Out"));
		Assert.True(Play.Script<Animation>("Options_Steer").IsPlaying("Options_In"));
		garage.Clicked_Ok_Steer();
		Assert.True(Play.Script<Animation>("Options_Steer").IsPlaying("Options_Out"));
		garage.Clicked_GetSteerOptions();
		Assert.True(Play.Script<Animation>("Options_Steer").IsPlaying("Options_In"));
	}

	[Fact]
	public void Selecting_an_unlocked_item_saves_and_applies_it () {
		Play.Boot();
		PlayerPrefs.SetInt("speed_CurrentSelected", 0);
		// Every item is unlocked, so each selection applies straight away without a buy prompt.
		foreach(string cat in new[] {"speed", "texture", "steer", "repair", "tyre"}) PlayerPrefsX.SetIntArray(cat + "_TotalUnlocked", new[] {1, 1, 1, 1});
		Play.Go("Scene_Garage");
		Controller_Garage garage = Play.Script<Controller_Garage>("Controller_Garage");
		garage.Clicked_Speed_3();
		garage.Clicked_Tyre_2();
		garage.Clicked_Steer_1();
		Assert.Equal(new[] {3, 2, 1}, new[] {PlayerPrefs.GetInt("speed_CurrentSelected"), PlayerPrefs.GetInt("tyre_CurrentSelected"), PlayerPrefs.GetInt("steer_CurrentSelected")});
		// Speed 3 gives 150, steer 1 gives a maximum of 21 and a minimum of 15, and tyre 2 puts
		// car_3 on the wheel; speed 0 goes back to 80.
		Assert.Equal(new[] {150f, 21f, 15f}, new[] {Controller_StaticValues.carSpeed_Top, Controller_StaticValues.carSTEER_Max, Controller_StaticValues.carSTEER_Min});
		for(int i = 1; i < 5; i++) Assert.Equal(i == 4, Play.Shown("UI Root/Options_TopSpeed/Button_Option_" + i + "/IsSelected"));
		Assert.Equal(1f, Play.Script<UISprite>("Button_HandleTopSpeed/CurrentValue/Meter").fillAmount);
		Assert.Equal("car_3", Play.Script<Renderer>("Car/FR_Wheel").sharedMaterial.GetTexture("_MainTex").name);
		garage.Clicked_Speed_0();
		Assert.Equal(80f, Controller_StaticValues.carSpeed_Top);
	}

	[Fact]
	public void Buying_takes_the_cost_only_with_enough_money_and_the_purchase_is_kept () {
		Controller_Garage garage = Garage();
		Controller_StaticValues.currentMoney = 5000;
		garage.Clicked_GetSpeedOptions();
		garage.Clicked_Speed_1();
		// A locked item shows its cost of 3000 against 5000 in the account and turns off the
		// panel's option colliders until the prompt closes.
		Assert.Equal("3000", Play.Script<UILabel>("itemCost/Label").text);
		Assert.Equal("5000", Play.Script<UILabel>("inAccount/Label").text);
		Assert.False(CollidersOn("Options_TopSpeed"));
		garage.Clicked_Buy();
		Assert.False(Play.Shown("UI Root/Prompt_Buy"));
		Assert.True(CollidersOn("Options_TopSpeed"));
		Assert.Equal(new[] {1, 1, 0, 0}, PlayerPrefsX.GetIntArray("speed_TotalUnlocked"));
		// Buying unlocks the second speed item and saves 2000 money and a car value of 2.
		Assert.Equal(new[] {2000, 2}, new[] {PlayerPrefs.GetInt("currentMoney"), PlayerPrefs.GetInt("totalCarValue")});
		Assert.False(Play.Shown("Options_TopSpeed/Button_Option_2/IsLocked"));

		// With 2000 left, the next speed item stays locked and the prompt stays open until Cancel.
		garage.Clicked_Speed_2();
		garage.Clicked_Buy();
		Assert.True(Play.Shown("UI Root/Prompt_Buy"));
		Assert.Equal(2000, Controller_StaticValues.currentMoney);
		Assert.Equal(new[] {1, 1, 0, 0}, PlayerPrefsX.GetIntArray("speed_TotalUnlocked"));
		garage.Clicked_Cancel();
		Assert.False(Play.Shown("UI Root/Prompt_Buy"));
		Assert.True(CollidersOn("Options_TopSpeed"));

		// A texture bought with 1000 leaves the car value at 2; after a relaunch the money reads 0
		// and both purchases remain unlocked.
		Controller_StaticValues.currentMoney = 1000;
		garage.Clicked_GetTextureOptions();
		garage.Clicked_Texture_1();
		garage.Clicked_Buy();
		Assert.Equal(2, Controller_StaticValues.totalCarValue);

		Play.Launch();
		Play.Go("Scene_Garage");
		Assert.Equal(0, Controller_StaticValues.currentMoney);
		Assert.False(Play.Shown("Options_TopSpeed/Button_Option_2/IsLocked"));
		Assert.False(Play.Shown("Options_Textures/Button_Option_2/IsLocked"));
	}

	/// <summary>
	/// Exit loads the game after 0.5 seconds, Escape loads the main menu after 0.5 seconds, and
	/// More Coins loads the store at once.
	/// </summary>
	[Theory]
	[InlineData("Clicked_Exit", 0.5f, "Scene_Game")]
	[InlineData(null, 0.5f, "Scene_MainMenu")]
	[InlineData("Clicked_MoreCoins", 0, "StoreScene")]
	public void Garage_leaves_to_the_game_the_menu_or_the_store (string button, float delay, string scene) {
		Controller_Garage garage = Garage();
		if(button != null) garage.gameObject.SendMessage(button);
		else {
			Host.KeyDown(KeyCode.Escape);
			Host.Frame();
		}
		// Waiting one step short of the delay leaves the garage loaded; the next frame is the one
		// that changes the scene.
		Host.Wait(delay - Host.Step);
		Assert.Equal("Scene_Garage", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void Wheels_spin_about_z () {
		Garage();
		float before = Play.Script<Transform>("Car/FR_Wheel").eulerAngles.z;
		Host.Wait(0.25f);
		// In 0.25 seconds the wheel turns 625 modulo 360, that is 265 degrees; adding 360 before
		// the modulo keeps the difference positive when the angle wraps past 360.
		Assert.Equal(625f % 360, (Play.Script<Transform>("Car/FR_Wheel").eulerAngles.z - before + 360) % 360, 3);
	}
}
