/*
 * Tests the driving side of the game scene: where the pick-up and the destination are chosen, the
 * pick and drop points shown for each wave, the time bonus pickup and how often interstitial ads
 * load. Each test boots and loads Scene_Game through Game. Most tests set Controller_StaticValues
 * fields directly and then read them back, so one test's values never depend on another's.
 * Random.seed is fixed before each random choice, which makes the chosen groups, gaps and points
 * repeatable for a given seed.
 */
using UnityEngine;
using Xunit;

public class DrivingTests {

	/// <summary>
	/// Boots, loads Scene_Game and returns the component of type T on the object with the given
	/// name, so every caller starts from a newly loaded game scene.
	/// </summary>
	static T Game<T> (string name) where T : Component {
		Play.Boot();
		Play.Go("Scene_Game");
		return Play.Script<T>(name);
	}

	/// <summary>
	/// Returns the world position of a child of the Points_&lt;group&gt; object with its height
	/// replaced by y; the tests pass 0 for the lady and -11 for the beacons.
	/// </summary>
	static Vector3 Point (int group, int point, float y) {
		Vector3 p = GameObject.Find("Points_" + group).transform.GetChild(point).position;
		return new Vector3(p.x, y, p.z);
	}

	// How many of a group's points a choice lands on, one choice a seed.
	static int PointsChosenOver30Seeds (System.Action choose, System.Func<int> point) {
		System.Collections.Generic.HashSet<int> points = new System.Collections.Generic.HashSet<int>();
		// Seeds 0 to 29 are each set before choose runs, so the result is the same on every run;
		// the set keeps only distinct points, so the count is how many different points the choice
		// can reach.
		for(int seed = 0; seed < 30; seed++) {
			Random.seed = seed;
			choose();
			points.Add(point());
		}
		return points.Count;
	}

	/// <summary>
	/// With seed 9 the pick-up lands in group 1 with category 4 and gap 4, and the round limit set
	/// to 500 beforehand ends up as 120.
	/// </summary>
	[Fact]
	public void Pick_up_puts_the_lady_and_the_pick_up_beacon_at_a_point_of_the_group () {
		Controller_PositionFinder finder = Game<Controller_PositionFinder>("Controller_PositionFinder");
		Assert.False(Play.Shown("beacon_PickUp"));
		Controller_StaticValues.currentRound_TimeLimit = 500;
		Random.seed = 9;
		finder.ChoosePickUp_Group();
		Assert.Equal(new[] {1, 4, 4, 120}, new[] {Controller_StaticValues.currentStartPoint_Group, Controller_StaticValues.currentCat,
			Controller_StaticValues.currentGap, Controller_StaticValues.currentRound_TimeLimit});
		int point = Controller_StaticValues.currentStartPoint;
		Assert.InRange(point, 0, 1);
		// The lady stands on the chosen point facing 90 degrees, and the pick-up beacon is placed
		// on the same point 11 units lower.
		Assert.Equal(Point(1, point, 0), finder.lady.transform.position);
		Assert.Equal(90f, finder.lady.transform.eulerAngles.y);
		Assert.Same(finder.tex_2, finder.lady.renderer.materials[0].GetTexture("_MainTex"));
		Assert.Equal(Point(1, point, -11), GameObject.Find("beacon_PickUp").transform.position);
		Assert.False(Play.Shown("beacon_Destination"));
		// A second choice, with the random sequence carrying on, gives the lady tex_1 instead of
		// tex_2, so her texture changes between pick-ups; over 30 seeds the pick-up reaches 3
		// different points.
		finder.ChoosePickUp_Group();
		Assert.Same(finder.tex_1, finder.lady.renderer.materials[0].GetTexture("_MainTex"));
		Assert.Equal(3, PointsChosenOver30Seeds(finder.ChoosePickUp_Group, () => Controller_StaticValues.currentStartPoint));
	}

	/// <summary>
	/// The destination beacon goes into a group reached by stepping the gap from the pick-up group,
	/// and choosing it hides the lady and the pick-up beacon.
	/// </summary>
	[Fact]
	public void Destination_lies_the_customers_gap_from_the_pick_up_group_wrapping_round_the_groups () {
		Controller_PositionFinder finder = Game<Controller_PositionFinder>("Controller_PositionFinder");
		Random.seed = 9;
		finder.ChoosePickUp_Group();
		finder.ChooseDestination_Group();
		Assert.Equal(Point(0, Controller_StaticValues.currentEndPoint, -11), GameObject.Find("beacon_Destination").transform.position);
		Assert.False(Play.Shown("lady"));
		Assert.False(Play.Shown("beacon_PickUp"));
		// After the seed 9 pick-up both the round limit and the running limit read 150.
		Assert.Equal(new[] {150, 150}, new[] {Controller_StaticValues.currentRound_TimeLimit, Controller_StaticValues.current_TimeLimit});

		// Turning left with seed 13 gives gap 5 and start group 4; the destination lands in group
		// 9 and the round limit becomes 160.
		Controller_StaticValues.currentDirection = Controller_StaticValues.DIR_LEFT;
		Controller_StaticValues.currentStartPoint_Group = 10;
		Random.seed = 13;
		finder.ChoosePickUp_Group();
		Assert.Equal(new[] {5, 4}, new[] {Controller_StaticValues.currentGap, Controller_StaticValues.currentStartPoint_Group});
		finder.ChooseDestination_Group();
		Assert.Equal(Point(9, Controller_StaticValues.currentEndPoint, -11), GameObject.Find("beacon_Destination").transform.position);
		Assert.Equal(160, Controller_StaticValues.currentRound_TimeLimit);

		// With direction 0 the same seed leaves the start group at 10, the value set before.
		Controller_StaticValues.currentDirection = 0;
		Random.seed = 13;
		finder.ChoosePickUp_Group();
		Assert.Equal(10, Controller_StaticValues.currentStartPoint_Group);
		// Start group and gap go back to 0 before each choice so that only the destination point
		// varies; it reaches 3 different points over 30 seeds.
		Assert.Equal(3, PointsChosenOver30Seeds(() => {
			Controller_StaticValues.currentStartPoint_Group = 0;
			Controller_StaticValues.currentGap = 0;
			finder.ChooseDestination_Group();
		}, () => Controller_StaticValues.currentEndPoint));
		// Turning left from group 5 with seed 8 gives gap 8 and start group 2.
		Controller_StaticValues.currentStartPoint_Group = 5;
		Controller_StaticValues.currentDirection = Controller_StaticValues.DIR_LEFT;
		Random.seed = 8;
		finder.ChoosePickUp_Group();
		Assert.Equal(new[] {8, 2}, new[] {Controller_StaticValues.currentGap, Controller_StaticValues.currentStartPoint_Group});
	}

	/// <summary>
	/// Before GetPickUpPoint runs, no pick or drop points are left; the mid-range array is cloned
	/// first so the shuffle can be checked.
	/// </summary>
	[Fact]
	public void Waves_show_their_table_of_shuffled_pick_points () {
		Controller_PickDrop pickDrop = Game<Controller_PickDrop>("Controller_PickDrop");
		Assert.Equal(new[] {0, 0}, new[] {pickDrop.PickPointLeft(), pickDrop.DropPointLeft()});
		Transform[] layout = (Transform[])pickDrop.midRangePickPoints.Clone();
		Controller_StaticValues.currentWave = 1;
		Controller_StaticValues.currentRound_TimeLimit = 100;
		// Wave 1 gives 9 pick points, 9 pick and 9 drop points available, and replaces the round
		// limit of 100 with 500.
		pickDrop.GetPickUpPoint();
		Assert.Equal(new[] {9, 9, 9, 500}, new[] {pickDrop.PickPointLeft(), Controller_StaticValues.totalPickAvailable,
			Controller_StaticValues.totalDropAvailable, Controller_StaticValues.currentRound_TimeLimit});
		// The order differs from the clone, but a HashSet as large as the array shows the shuffle
		// lost or repeated no transform.
		Assert.NotEqual(layout, pickDrop.midRangePickPoints);
		Assert.Equal(layout.Length, new System.Collections.Generic.HashSet<Transform>(pickDrop.midRangePickPoints).Count);

		// The scene is reloaded before each later wave so that points from an earlier wave do not
		// carry over.
		Play.Go("Scene_Game");
		pickDrop = Play.Script<Controller_PickDrop>("Controller_PickDrop");
		Controller_StaticValues.currentWave = 14;
		pickDrop.GetPickUpPoint();
		int mid = 0;
		// Only active mid-range points are counted: at wave 14, 9 of the 11 pick points come from
		// the mid range.
		foreach(Transform t in pickDrop.midRangePickPoints) if(t.gameObject.activeSelf) mid++;
		Assert.Equal(new[] {11, 9, 11}, new[] {pickDrop.PickPointLeft(), mid, Controller_StaticValues.totalPickAvailable});

		// Waves 24 and 30 both give 12 pick and 12 drop points.
		foreach(int wave in new[] {24, 30}) {
			Play.Go("Scene_Game");
			pickDrop = Play.Script<Controller_PickDrop>("Controller_PickDrop");
			Controller_StaticValues.currentWave = wave;
			pickDrop.GetPickUpPoint();
			Assert.Equal(new[] {12, 12, 12}, new[] {pickDrop.PickPointLeft(), Controller_StaticValues.totalPickAvailable, Controller_StaticValues.totalDropAvailable});
		}
	}

	/// <summary>
	/// Of the five ids, only 5, 1003 and 2012 show a drop point; 3000 and 1012 add none, so 3 drop
	/// points remain.
	/// </summary>
	[Fact]
	public void Drop_points_show_by_id_in_their_range () {
		Controller_PickDrop pickDrop = Game<Controller_PickDrop>("Controller_PickDrop");
		foreach(int id in new[] {5, 1003, 2012, 3000, 1012}) pickDrop.ActivateDropPoint(id);
		Assert.Equal(3, pickDrop.DropPointLeft());
		Assert.True(Play.Shown("DropPoints/5") && Play.Shown("DropPoints/1003") && Play.Shown("DropPoints/2012"));
	}

	[Fact]
	public void Time_bonus_adds_ten_seconds_when_the_car_drives_into_it_and_comes_back_a_minute_later () {
		// Clicking OK on the control options starts the round, so the bonus begins turning.
		Game<Controller_GUIController>("Controller_GUIController").Clicked_OkControl();
		GameObject bonus = GameObject.Find("TimeBonus");
		float start = bonus.transform.eulerAngles.y;
		Host.Wait(1);
		// Checked to one decimal place: the bonus turns 50 degrees during one second.
		Assert.Equal(50f, bonus.transform.eulerAngles.y - start, 1);
		// A body collider under an object named Truck must not add time; only the Car/Body
		// collider adds 10 seconds, taking 500 to 510.
		GameObject truck = new GameObject("Truck");
		GameObject truckBody = new GameObject("Body");
		truckBody.transform.parent = truck.transform;
		bonus.SendMessage("OnTriggerEnter", truckBody.AddComponent<Collider>());
		Assert.Equal(500, Controller_StaticValues.currentRound_TimeLimit);

		bonus.SendMessage("OnTriggerEnter", Play.Find("Car/Body").collider);
		Assert.Equal(510, Controller_StaticValues.currentRound_TimeLimit);
		// Once picked up, the bonus turns off its collider and renderer, spawns the blue hit
		// effect at (30, 0, 40) and sets the timer prompt to show 10.
		Assert.False(bonus.collider.enabled || bonus.renderer.enabled);
		Assert.Equal(new Vector3(30, 0, 40), GameObject.Find("CFX_Hit_B Blue(Clone)").transform.position);
		Assert.Equal(10, Controller_StaticValues.timerPromptValue);
		Assert.True(Controller_StaticValues.showTimerPrompt);
		float angle = bonus.transform.eulerAngles.y;
		// At 59.5 seconds the bonus is still off and no longer turning; one more second brings
		// back both the collider and the renderer.
		Host.Wait(59.5f);
		Assert.False(bonus.collider.enabled);
		Assert.Equal(angle, bonus.transform.eulerAngles.y);
		Host.Wait(1);
		Assert.True(bonus.collider.enabled && bonus.renderer.enabled);
	}

	/// <summary>
	/// With the interval answer set to 2, four game overs lead to two ad loads, the first with
	/// False and the second with True, and the counter is back at 0.
	/// </summary>
	[Fact]
	public void Interstitial_ads_load_each_time_the_game_overs_reach_the_interval_alternating () {
		Controller_GUIController gui = Game<Controller_GUIController>("Controller_GUIController");
		Host.answers["getInterval"] = "2";
		Host.Wait(1);
		// Calls made during the first second are cleared, so only calls caused by the game overs
		// are compared.
		Host.calls.Clear();
		for(int i = 0; i < 4; i++) {
			gui.SetGameOver();
			Host.Frame();
		}
		Assert.Equal(new[] {"loadInterstital(False)", "loadInterstital(True)"}, Host.calls);
		Assert.Equal(0, gamelogic_engine.show_fulladscounter);
	}
}
