using UnityEngine;

/// <summary>
/// Tracks 16 achievements in four groups of four. Each group has one goal array, ordered from the
/// lowest goal to the highest.
/// </summary>
public class Controller_AchieManager : MonoBehaviour {

	//Achievements 1-4 distance, 5-8 crashes, 9-12 deliveries, 13-16 engines (car value).
	private int[] distanceGoals = {1000, 10000, 50000, 100000};
	private int[] crashGoals = {50, 100, 500, 1000};
	private int[] deliveryGoals = {10, 50, 500, 1000};
	private int[] carValueGoals = {1, 2, 3, 4};

	// Shows the lock of each achievement still locked.
	public void OpenAchie () {
		Transform achieMenu = GameObject.Find("UI Root/Achievment").transform;
		for(int i = 1; i < 17; i++) {
			NGUITools.SetActive(achieMenu.FindChild("Achieve_" + i + "/Background").gameObject, !IsUnlocked(i));
		}
	}

	// One licence from the start, one more for every two achievements unlocked.
	public int GetLice () {
		int unlocked = 0;
		for(int i = 1; i < 17; i++) {
			if(IsUnlocked(i))
				unlocked++;
		}
		// Integer division rounds down: 5 unlocked gives 1 + 2 = 3 licences, and all 16 give 9.
		return 1 + unlocked / 2;
	}

	bool IsUnlocked (int achievement) {
		// Achievements are numbered from 1. Achievement 10 gives group 2 (deliveries) and step 1,
		// so its goal is 50. Groups 3 and above all use car value.
		int step = (achievement - 1) % 4;
		switch((achievement - 1) / 4) {
		case 0: return Controller_StaticValues.totalDistance >= distanceGoals[step];
		case 1: return Controller_StaticValues.totalCrash >= crashGoals[step];
		case 2: return Controller_StaticValues.totalDelivery >= deliveryGoals[step];
		default: return Controller_StaticValues.totalCarValue >= carValueGoals[step];
		}
	}
}
