/*
 * Places the pick-up beacon, the character and the destination beacon on marker points split into
 * groups (scene objects Points_0 to Points_11). ChoosePickUp_Group picks a random category, turns
 * it into a group gap, steps that many groups from the stored start group in the current
 * direction, and stores the result as the new start group. ChoosePickUp_Point then shows the
 * character and pick-up beacon on a random child of that group. ChooseDestination_Group steps the
 * same gap onward, and ChooseDestination_Point moves the destination beacon there and sets the
 * delivery time. Both steps share round state through Controller_StaticValues, so the pick-up step
 * must run first.
 */
using UnityEngine;

public class Controller_PositionFinder : MonoBehaviour {

	/// <summary>
	/// GameObject.Find only returns active objects, so both beacons must be active under these
	/// names when Start runs; Start then hides them.
	/// </summary>
	private GameObject destination;
	private GameObject source;
	public GameObject lady;
	/// <summary>
	/// Yaw in degrees applied to the character, set by SetladyRotation; a point with no entry keeps
	/// the angle from the previous call.
	/// </summary>
	private float rot;
	public Texture tex_1;
	public Texture tex_2;
	/// <summary>
	/// Cleared only by ChooseDestination_Group, so every pick-up chosen before the first
	/// destination goes to group 1, and the first destination goes to group 0.
	/// </summary>
	private bool firstTime = true;
	/// <summary>
	/// Counts pick-ups to alternate the character texture: odd values use tex_2 and even values use
	/// tex_1, so the first pick-up uses tex_2.
	/// </summary>
	private int textureNumber = 1;

	// Use this for initialization
	void Start () {
		destination = GameObject.Find("beacon_Destination");
		source = GameObject.Find("beacon_PickUp");
		NGUITools.SetActive(destination, false);
		NGUITools.SetActive(source, false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ChooseDestination_Group(){
		
		// The left direction steps to higher group numbers (+1); any other direction steps to
		// lower ones (-1).
		float dir = 0;
		if(Controller_StaticValues.currentDirection == Controller_StaticValues.DIR_LEFT){
			dir = 1;
		}
		else{
			dir = -1;
		}
		
		// Steps from the group stored by ChoosePickUp_Group, so the destination lies currentGap
		// groups further in the same direction. For example, pick-up group 3 with gap 4 to the
		// left gives 7.
		int destination_Group = (int)(Controller_StaticValues.currentStartPoint_Group + dir * Controller_StaticValues.currentGap);

		// Wraps the result back into Points_A..Points_L. A result below the range becomes Points_L
		// plus the result; a result above it becomes Points_A plus the amount past Points_L.
		if(destination_Group < Controller_StaticValues.Points_A || destination_Group > Controller_StaticValues.Points_L){
			if(destination_Group < Controller_StaticValues.Points_A){
				destination_Group = Controller_StaticValues.Points_L + destination_Group;
			}
			else if(destination_Group > Controller_StaticValues.Points_L){
				destination_Group = Controller_StaticValues.Points_A + destination_Group - Controller_StaticValues.Points_L;
			}
		}

		// On the first round the computed group is replaced by group 0.
		if(firstTime){
			firstTime = false;
			destination_Group = 0;
		}

		ChooseDestination_Point(destination_Group);
	}

	/// <summary>
	/// Picks a random child of the group's Points_N object, stores its index as currentEndPoint and
	/// moves the destination beacon there.
	/// </summary>
	private void ChooseDestination_Point(int dest_Group){
		int totalPoints = 0;
		// Number of child points in each group. The int form of Random.Range excludes its maximum,
		// so group 4 with 7 points yields an index from 0 to 6. Only groups 0 to 11 have entries.
		switch(dest_Group){
		case 0:
			totalPoints = 3;
			break;
		case 1:
			totalPoints = 3;
			break;
		case 2:
			totalPoints = 5;
			break;
		case 3:
			totalPoints = 3;
			break;
		case 4:
			totalPoints = 7;
			break;
		case 5:
			totalPoints = 6;
			break;
		case 6:
			totalPoints = 5;
			break;
		case 7:
			totalPoints = 5;
			break;
		case 8:
			totalPoints = 4;
			break;
		case 9:
			totalPoints = 7;
			break;
		case 10:
			totalPoints = 7;
			break;
		case 11:
			totalPoints = 5;
			break;
		}

		int destination_Pt = Random.Range(0, totalPoints);

		Transform t = null;
		Controller_StaticValues.currentEndPoint = destination_Pt;
		switch(dest_Group){
		case 0:
			t = GameObject.Find("Points_0").transform.GetChild(destination_Pt);
			break;
		case 1:
			t = GameObject.Find("Points_1").transform.GetChild(destination_Pt);
			break;
		case 2:
			t = GameObject.Find("Points_2").transform.GetChild(destination_Pt);
			break;
		case 3:
			t = GameObject.Find("Points_3").transform.GetChild(destination_Pt);
			break;
		case 4:
			t = GameObject.Find("Points_4").transform.GetChild(destination_Pt);
			break;
		case 5:
			t = GameObject.Find("Points_5").transform.GetChild(destination_Pt);
			break;
		case 6:
			t = GameObject.Find("Points_6").transform.GetChild(destination_Pt);
			break;
		case 7:
			t = GameObject.Find("Points_7").transform.GetChild(destination_Pt);
			break;
		case 8:
			t = GameObject.Find("Points_8").transform.GetChild(destination_Pt);
			break;
		case 9:
			t = GameObject.Find("Points_9").transform.GetChild(destination_Pt);
			break;
		case 10:
			t = GameObject.Find("Points_10").transform.GetChild(destination_Pt);
			break;
		case 11:
			t = GameObject.Find("Points_11").transform.GetChild(destination_Pt);
			break;
		}
		NGUITools.SetActive(lady, false);
		// The beacon takes only the point's x and z and is set at y = -11; the character is hidden
		// while the destination is shown.
		destination.transform.position = new Vector3(t.transform.position.x, -11, t.transform.position.z);

		NGUITools.SetActive(destination, true);
		NGUITools.SetActive(source, false);
		// The delivery time comes from the category chosen in ChoosePickUp_Group, so that call
		// must have run first.
		SetDeliveryTime();
	}

	public void ChoosePickUp_Group(){
		float dir = 0;
		// The pick-up time limit is set here and again by SetRoundTime; every category from 1 to 9
		// gives 120.
		Controller_StaticValues.currentRound_TimeLimit = 120;
		// The int form of Random.Range excludes its upper bound, so the category is 1 to 9.
		Controller_StaticValues.currentCat = Random.Range(1, 10);

		// The gap equals the category for 1 to 8; category 9 also uses a gap of 8.
		switch(Controller_StaticValues.currentCat){
		case 1:
			Controller_StaticValues.currentGap = 1;
			break;
		case 2:
			Controller_StaticValues.currentGap = 2;
			break;
		case 3:
			Controller_StaticValues.currentGap = 3;
			break;
		case 4:
			Controller_StaticValues.currentGap = 4;
			break;
		case 5:
			Controller_StaticValues.currentGap = 5;
			break;
		case 6:
			Controller_StaticValues.currentGap = 6;
			break;
		case 7:
			Controller_StaticValues.currentGap = 7;
			break;
		case 8:
			Controller_StaticValues.currentGap = 8;
			break;
		case 9:
			Controller_StaticValues.currentGap = 8;
			break;
		}

		if(Controller_StaticValues.currentDirection == Controller_StaticValues.DIR_LEFT){
			dir = 1;
		}
		else{
			dir = -1;
		}
		
		int pickUp_Group = (int)(Controller_StaticValues.currentStartPoint_Group + dir * Controller_StaticValues.currentGap);

		if(pickUp_Group < Controller_StaticValues.Points_A || pickUp_Group > Controller_StaticValues.Points_L){
			if(pickUp_Group < Controller_StaticValues.Points_A){
				pickUp_Group = Controller_StaticValues.Points_L + pickUp_Group;
			}
			else if(pickUp_Group > Controller_StaticValues.Points_L){
				pickUp_Group = Controller_StaticValues.Points_A + pickUp_Group - Controller_StaticValues.Points_L;
			}
		}

		if(firstTime){
			pickUp_Group = 1;
		}
		
		// Stored so that the next pick-up steps from here and ChooseDestination_Group steps from
		// the same group.
		Controller_StaticValues.currentStartPoint_Group = pickUp_Group;

		ChoosePickUp_Point(pickUp_Group);
	}

	/// <summary>
	/// Shows the character and pick-up beacon on a random child of the group's Points_N object and
	/// records the child index in currentStartPoint.
	/// </summary>
	private void ChoosePickUp_Point(int pickUp_Group){
		int totalPoints = 0;
		switch(pickUp_Group){
		case 0:
			totalPoints = 3;
			break;
		case 1:
			totalPoints = 3;
			break;
		case 2:
			totalPoints = 5;
			break;
		case 3:
			totalPoints = 3;
			break;
		case 4:
			totalPoints = 7;
			break;
		case 5:
			totalPoints = 6;
			break;
		case 6:
			totalPoints = 5;
			break;
		case 7:
			totalPoints = 5;
			break;
		case 8:
			totalPoints = 4;
			break;
		case 9:
			totalPoints = 7;
			break;
		case 10:
			totalPoints = 7;
			break;
		case 11:
			totalPoints = 5;
			break;
		}
		
		int pickUp_Pt = Random.Range(0, totalPoints);
		
		Transform t = null;

		Controller_StaticValues.currentStartPoint = pickUp_Pt;
		switch(pickUp_Group){
		case 0:
			t = GameObject.Find("Points_0").transform.GetChild(pickUp_Pt);
			break;
		case 1:
			t = GameObject.Find("Points_1").transform.GetChild(pickUp_Pt);
			break;
		case 2:
			t = GameObject.Find("Points_2").transform.GetChild(pickUp_Pt);
			break;
		case 3:
			t = GameObject.Find("Points_3").transform.GetChild(pickUp_Pt);
			break;
		case 4:
			t = GameObject.Find("Points_4").transform.GetChild(pickUp_Pt);
			break;
		case 5:
			t = GameObject.Find("Points_5").transform.GetChild(pickUp_Pt);
			break;
		case 6:
			t = GameObject.Find("Points_6").transform.GetChild(pickUp_Pt);
			break;
		case 7:
			t = GameObject.Find("Points_7").transform.GetChild(pickUp_Pt);
			break;
		case 8:
			t = GameObject.Find("Points_8").transform.GetChild(pickUp_Pt);
			break;
		case 9:
			t = GameObject.Find("Points_9").transform.GetChild(pickUp_Pt);
			break;
		case 10:
			t = GameObject.Find("Points_10").transform.GetChild(pickUp_Pt);
			break;
		case 11:
			t = GameObject.Find("Points_11").transform.GetChild(pickUp_Pt);
			break;
		}
		if(textureNumber %2 == 0){
			lady.transform.renderer.materials[0].SetTexture("_MainTex", tex_1);
		}
		else{
			lady.transform.renderer.materials[0].SetTexture("_MainTex", tex_2);
		}
		textureNumber ++;
		// The yaw must be computed here before it is applied below; the group and point index
		// select it.
		SetladyRotation(pickUp_Group, pickUp_Pt);
		NGUITools.SetActive(lady, true);
		SetRoundTime();
		// The beacon sits at y = -11 and the character at y = 0 over the same x and z; then the
		// pick-up beacon is shown and the destination beacon hidden.
		source.transform.position = new Vector3(t.transform.position.x, -11, t.transform.position.z);
		lady.transform.position = new Vector3(t.transform.position.x, 0, t.transform.position.z);
		lady.transform.rotation = Quaternion.Euler(new Vector3(0, rot, 0));
		NGUITools.SetActive(source, true);
		NGUITools.SetActive(destination, false);
	}

	/// <summary>
	/// Sets the pick-up time limit to 120 for every category from 1 to 9; a category outside that
	/// range leaves the limit unchanged.
	/// </summary>
	public void SetRoundTime(){
		switch(Controller_StaticValues.currentCat){
		case 1:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 2:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 3:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 4:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 5:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 6:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 7:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 8:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 9:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		}
	}

	/// <summary>
	/// Sets both the round and current time limits from the category: 60, 90, 120 and 150 for
	/// categories 1 to 4, then 10 more per step up to 200 for category 9.
	/// </summary>
	private void SetDeliveryTime(){
		switch(Controller_StaticValues.currentCat){
		case 1:
			Controller_StaticValues.currentRound_TimeLimit = 60;
			Controller_StaticValues.current_TimeLimit = 60;
			break;
		case 2:
			Controller_StaticValues.currentRound_TimeLimit = 90;
			Controller_StaticValues.current_TimeLimit = 90;
			break;
		case 3:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			Controller_StaticValues.current_TimeLimit = 120;
			break;
		case 4:
			Controller_StaticValues.currentRound_TimeLimit = 150;
			Controller_StaticValues.current_TimeLimit = 150;
			break;
		case 5:
			Controller_StaticValues.currentRound_TimeLimit = 160;
			Controller_StaticValues.current_TimeLimit = 160;
			break;
		case 6:
			Controller_StaticValues.currentRound_TimeLimit = 170;
			Controller_StaticValues.current_TimeLimit = 170;
			break;
		case 7:
			Controller_StaticValues.currentRound_TimeLimit = 180;
			Controller_StaticValues.current_TimeLimit = 180;
			break;
		case 8:
			Controller_StaticValues.currentRound_TimeLimit = 190;
			Controller_StaticValues.current_TimeLimit = 190;
			break;
		case 9:
			Controller_StaticValues.currentRound_TimeLimit = 200;
			Controller_StaticValues.current_TimeLimit = 200;
			break;
		}
	}

	/// <summary>
	/// Looks up the character's yaw for a group and point index. Cases that only break, and groups
	/// outside 0 to 11, leave rot unchanged. For example, group 6, point 1 gives 58 degrees.
	/// </summary>
	private void SetladyRotation(int pickUp_Group, int point){
		if(pickUp_Group == 0){
			switch(point){
			case 0: rot = 90f; break;
			case 1: rot = 90; break;
			case 2: rot = 90; break;
			case 3: break;
			case 4: break;
			case 5: break;
			case 6: break;
			case 7: break;
			case 8: break;
			}
		}
		else if(pickUp_Group == 1){
			switch(point){
			case 0: rot = 90f; break;
			case 1: rot = 90; break;
			case 2: rot = 90; break;
			case 3: break;
			case 4: break;
			case 5: break;
			case 6: break;
			case 7: break;
			case 8: break;
			}	
		}
		else if(pickUp_Group == 2){
			switch(point){
			case 0: rot = 90f; break;
			case 1: rot = 90; break;
			case 2: rot = 135; break;
			case 3: rot = 90; break;
			case 4: rot = 75; break;
			case 5: break;
			case 6: break;
			case 7: break;
			case 8: break;
			}
		}
		else if(pickUp_Group == 3){
			switch(point){
			case 0: rot = 90f; break;
			case 1: rot = 90; break;
			case 2: rot = 0; break;
			case 3: break;
			case 4: break;
			case 5: break;
			case 6: break;
			case 7: break;
			case 8: break;
			}
		}
		else if(pickUp_Group == 4){
			switch(point){
			case 0: rot = 90f; break;
			case 1: rot = 90; break;
			case 2: rot = 90; break;
			case 3: rot = 135; break;
			case 4: rot = 90; break;
			case 5: rot = 90; break;
			case 6: rot = 90; break;
			case 7: break;
			case 8: break;
			}
		}
		else if(pickUp_Group == 5){
			switch(point){
			case 0: rot = 180f; break;
			case 1: rot = 90; break;
			case 2: rot = 90; break;
			case 3: rot = 90; break;
			case 4: rot = 90; break;
			case 5: rot = 90; break;
			case 6: break;
			case 7: break;
			case 8: break;
			}
		}
		else if(pickUp_Group == 6){
			switch(point){
			case 0: rot = 105; break;
			case 1: rot = 58f; break;
			case 2: rot = 270; break;
			case 3: rot = 90; break;
			case 4: rot = 270; break;
			case 5: break;
			case 6: break;
			case 7: break;
			case 8: break;
			}
		}
		else if(pickUp_Group == 7){
			switch(point){
			case 0: rot = 270f; break;
			case 1: rot = 270; break;
			case 2: rot = 90; break;
			case 3: rot = 90; break;
			case 4: rot = 90; break;
			case 5: break;
			case 6: break;
			case 7: break;
			case 8: break;
			}
		}
		else if(pickUp_Group == 8){
			switch(point){
			case 0: rot = 297f; break;
			case 1: rot = 90; break;
			case 2: rot = 90; break;
			case 3: rot = 270; break;
			case 4: break;
			case 5: break;
			case 6: break;
			case 7: break;
			case 8: break;
			}
		}
		else if(pickUp_Group == 9){
			switch(point){
			case 0: rot = 90f; break;
			case 1: rot = 90; break;
			case 2: rot = 90; break;
			case 3: rot = 90; break;
			case 4: rot = 90; break;
			case 5: rot = 90; break;
			case 6: rot = 99; break;
			case 7: break;
			case 8: break;
			}
		}
		else if(pickUp_Group == 10){
			switch(point){
			case 0: rot = 90f; break;
			case 1: rot = 40; break;
			case 2: rot = 90; break;
			case 3: rot = 270; break;
			case 4: rot = 45; break;
			case 5: rot = 210; break;
			case 6: rot = 90; break;
			case 7: break;
			case 8: break;
			}
		}
		else if(pickUp_Group == 11){
			switch(point){
			case 0: rot = 225f; break;
			case 1: rot = 90; break;
			case 2: rot = 90; break;
			case 3: rot = 90; break;
			case 4: rot = 152; break;
			case 5: break;
			case 6: break;
			case 7: break;
			case 8: break;
			}
		}
	}
}
