using UnityEngine;
using Xunit;

public class GarageTests {

	[Fact]
	public void First_garage_saves_the_default_unlocks_and_a_later_garage_reads_the_saved_ones () {
		Play.Boot();
		Play.Go("Scene_Garage");
		foreach(string cat in new[] {"speed", "texture", "steer", "repair", "tyre"}) {
			Assert.Equal(new[] {1, 0, 0, 0}, PlayerPrefsX.GetIntArray(cat + "_TotalUnlocked"));
			Assert.Equal(0, PlayerPrefs.GetInt(cat + "_CurrentSelected"));
		}
		Assert.False(Play.Shown("UI Root/Options_TopSpeed/Button_Option_1/IsLocked"));
		Assert.True(Play.Shown("UI Root/Options_TopSpeed/Button_Option_2/IsLocked"));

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
		Assert.Equal("car_1", Play.Script<Renderer>("Car/FR_Wheel").sharedMaterial.GetTexture("_MainTex").name);
	}
}
