/*
 * Manages three distance tiers of pick-up and drop markers (short, mid and long) by switching
 * their GameObjects on and off through NGUITools. Start hides every marker. GetPickUpPoint
 * shuffles each pick array in place and then switches on the first N entries of each tier. N comes
 * from a table keyed on Controller_StaticValues.currentWave, which also writes the shared pick and
 * drop totals. ActivateDropPoint switches on one drop marker chosen by a numeric id whose range
 * selects the tier, and PickPointLeft and DropPointLeft count the markers still active.
 */
using UnityEngine;

public class Controller_PickDrop : MonoBehaviour {

	public int totalPickPoints;
	/// <summary>
	/// Pick markers per tier. ShufflePoints reorders these arrays in place on every GetPickUpPoint
	/// call, so an index does not name the same marker from one call to the next.
	/// </summary>
	public Transform[] shortRangePickPoints;
	public Transform[] midRangePickPoints;
	public Transform[] longRangePickPoints;

	/// <summary>
	/// Drop markers are found by name in ActivateDropPoint, so a marker is only reachable if its
	/// GameObject name equals the decimal text of its id.
	/// </summary>
	public Transform[] shortRangeDropPoints;
	public Transform[] midRangeDropPoints;
	public Transform[] longRangeDropPoints;

	/// <summary>
	/// Per-tier counts of pick markers switched on by the latest ActivatePickPoints call; a wave
	/// with no table entry leaves them at their previous values.
	/// </summary>
	public int shortRangePick_Count;
	public int midRangePick_Count;
	public int longRangePick_Count;

	/// <summary>
	/// Exclusive upper bounds on drop ids for each tier: ids below 1000 are short, 1000 to 1999
	/// mid, and 2000 to 2999 long; ids of 3000 or more match no tier.
	/// </summary>
	private int shortRangePick_Range = 1000;
	private int midRangePick_Range = 2000;
	private int longRangePick_Range = 3000;

	// Use this for initialization
	void Start () {
		// Every marker starts hidden and only appears through ActivatePickPoints or
		// ActivateDropPoint.
		DeactivateAllPoints();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The shuffle must come first, because ActivatePickPoints always takes the first entries of
	/// each array; the shuffle is what makes the chosen markers random.
	/// </summary>
	public void GetPickUpPoint(){
		ShufflePoints();
		ActivatePickPoints();
	}

	/// <summary>
	/// Hides the pick and drop markers of all three tiers.
	/// </summary>
	private void DeactivateAllPoints(){
		for(int i = 0; i < shortRangePickPoints.Length; i++){
			NGUITools.SetActive(shortRangePickPoints[i].gameObject, false);
		}
		for(int i = 0; i < midRangePickPoints.Length; i++){
			NGUITools.SetActive(midRangePickPoints[i].gameObject, false);
		}
		for(int i = 0; i < longRangePickPoints.Length; i++){
			NGUITools.SetActive(longRangePickPoints[i].gameObject, false);
		}
		for(int i = 0; i < shortRangeDropPoints.Length; i++){
			NGUITools.SetActive(shortRangeDropPoints[i].gameObject, false);
		}
		for(int i = 0; i < midRangeDropPoints.Length; i++){
			NGUITools.SetActive(midRangeDropPoints[i].gameObject, false);
		}
		for(int i = 0; i < longRangeDropPoints.Length; i++){
			NGUITools.SetActive(longRangeDropPoints[i].gameObject, false);
		}
	}

	/// <summary>
	/// Same as the pick half of DeactivateAllPoints; drop markers keep their state.
	/// </summary>
	private void DeactivateAllPickPoints(){
		for(int i = 0; i < shortRangePickPoints.Length; i++){
			NGUITools.SetActive(shortRangePickPoints[i].gameObject, false);
		}
		for(int i = 0; i < midRangePickPoints.Length; i++){
			NGUITools.SetActive(midRangePickPoints[i].gameObject, false);
		}
		for(int i = 0; i < longRangePickPoints.Length; i++){
			NGUITools.SetActive(longRangePickPoints[i].gameObject, false);
		}
	}

	/// <summary>
	/// Same as the drop half of DeactivateAllPoints; pick markers keep their state.
	/// </summary>
	private void DeactivateAllDropPoints(){
		for(int i = 0; i < shortRangeDropPoints.Length; i++){
			NGUITools.SetActive(shortRangeDropPoints[i].gameObject, false);
		}
		for(int i = 0; i < midRangeDropPoints.Length; i++){
			NGUITools.SetActive(midRangeDropPoints[i].gameObject, false);
		}
		for(int i = 0; i < longRangeDropPoints.Length; i++){
			NGUITools.SetActive(longRangeDropPoints[i].gameObject, false);
		}
	}

	/// <summary>
	/// In-place Fisher–Yates shuffle of each pick array. ri walks from the last index down to 0 and
	/// swaps with a random index in 0..ri; the int form of Random.Range excludes its upper bound,
	/// hence ri + 1. For a length of 3: ri=2 swaps with 0–2, ri=1 with 0–1, and ri=0 with itself.
	/// Drop arrays keep their order.
	/// </summary>
	private void ShufflePoints(){
		for(int i = 0; i < shortRangePickPoints.Length; i++){
			int ri = shortRangePickPoints.Length - (i+1);
			int rIndex = Random.Range(0, ri + 1);
			Transform temp = shortRangePickPoints[ri];
			shortRangePickPoints[ri] = shortRangePickPoints[rIndex];
			shortRangePickPoints[rIndex] = temp;
		}
		for(int i = 0; i < midRangePickPoints.Length; i++){
			int ri = midRangePickPoints.Length - (i+1);
			int rIndex = Random.Range(0, ri + 1);
			Transform temp = midRangePickPoints[ri];
			midRangePickPoints[ri] = midRangePickPoints[rIndex];
			midRangePickPoints[rIndex] = temp;
		}
		for(int i = 0; i < longRangePickPoints.Length; i++){
			int ri = longRangePickPoints.Length - (i+1);
			int rIndex = Random.Range(0, ri + 1);
			Transform temp = longRangePickPoints[ri];
			longRangePickPoints[ri] = longRangePickPoints[rIndex];
			longRangePickPoints[rIndex] = temp;
		}
	}

	/// <summary>
	/// Chooses how many markers to show per tier for the current wave and writes the shared totals.
	/// In every branch the totals equal short + mid + long; for example, wave 15 gives 0 + 8 + 3 =
	/// 11.
	/// </summary>
	private void ActivatePickPoints(){
		// Waves 1–10 move one marker per wave from short to mid at a total of 9. Waves 11–12 add
		// mid markers. Waves 13–23 move one per wave from mid to long at a total of 11. Wave 24
		// uses 12 long, and every later wave uses a fixed 2/4/6 split. Only wave 1 also sets the
		// round time limit.
		switch(Controller_StaticValues.currentWave){
		case 1:
			Controller_StaticValues.currentRound_TimeLimit = 500;
			shortRangePick_Count = 9;
			midRangePick_Count = 0;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 9;
			Controller_StaticValues.totalDropAvailable = 9;
			break;
		case 2:
			shortRangePick_Count = 8;
			midRangePick_Count = 1;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 9;
			Controller_StaticValues.totalDropAvailable = 9;
			break;
		case 3:
			shortRangePick_Count = 7;
			midRangePick_Count = 2;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 9;
			Controller_StaticValues.totalDropAvailable = 9;
			break;
		case 4:
			shortRangePick_Count = 6;
			midRangePick_Count = 3;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 9;
			Controller_StaticValues.totalDropAvailable = 9;
			break;
		case 5:
			shortRangePick_Count = 5;
			midRangePick_Count = 4;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 9;
			Controller_StaticValues.totalDropAvailable = 9;
			break;
		case 6:
			shortRangePick_Count = 4;
			midRangePick_Count = 5;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 9;
			Controller_StaticValues.totalDropAvailable = 9;
			break;
		case 7:
			shortRangePick_Count = 3;
			midRangePick_Count = 6;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 9;
			Controller_StaticValues.totalDropAvailable = 9;
			break;
		case 8:
			shortRangePick_Count = 2;
			midRangePick_Count = 7;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 9;
			Controller_StaticValues.totalDropAvailable = 9;
			break;
		case 9:
			shortRangePick_Count = 1;
			midRangePick_Count = 8;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 9;
			Controller_StaticValues.totalDropAvailable = 9;
			break;
		case 10:
			shortRangePick_Count = 0;
			midRangePick_Count = 9;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 9;
			Controller_StaticValues.totalDropAvailable = 9;
			break;
		case 11:
			shortRangePick_Count = 0;
			midRangePick_Count = 10;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 10;
			Controller_StaticValues.totalDropAvailable = 10;
			break;
		case 12:
			shortRangePick_Count = 0;
			midRangePick_Count = 11;
			longRangePick_Count = 0;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 13:
			shortRangePick_Count = 0;
			midRangePick_Count = 10;
			longRangePick_Count = 1;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 14:
			shortRangePick_Count = 0;
			midRangePick_Count = 9;
			longRangePick_Count = 2;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 15:
			shortRangePick_Count = 0;
			midRangePick_Count = 8;
			longRangePick_Count = 3;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 16:
			shortRangePick_Count = 0;
			midRangePick_Count = 7;
			longRangePick_Count = 4;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 17:
			shortRangePick_Count = 0;
			midRangePick_Count = 6;
			longRangePick_Count = 5;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 18:
			shortRangePick_Count = 0;
			midRangePick_Count = 5;
			longRangePick_Count = 6;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 19:
			shortRangePick_Count = 0;
			midRangePick_Count = 4;
			longRangePick_Count = 7;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 20:
			shortRangePick_Count = 0;
			midRangePick_Count = 3;
			longRangePick_Count = 8;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 21:
			shortRangePick_Count = 0;
			midRangePick_Count = 2;
			longRangePick_Count = 9;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 22:
			shortRangePick_Count = 0;
			midRangePick_Count = 1;
			longRangePick_Count = 10;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 23:
			shortRangePick_Count = 0;
			midRangePick_Count = 0;
			longRangePick_Count = 11;
			Controller_StaticValues.totalPickAvailable = 11;
			Controller_StaticValues.totalDropAvailable = 11;
			break;
		case 24:
			shortRangePick_Count = 0;
			midRangePick_Count = 0;
			longRangePick_Count = 12;
			Controller_StaticValues.totalPickAvailable = 12;
			Controller_StaticValues.totalDropAvailable = 12;
			break;
		// Only waves above 24 are handled here; a zero or negative wave leaves the counts and
		// totals as they were.
		default:
			if(Controller_StaticValues.currentWave > 24){
				shortRangePick_Count = 2;
				midRangePick_Count = 4;
				longRangePick_Count = 6;
				Controller_StaticValues.totalPickAvailable = 12;
				Controller_StaticValues.totalDropAvailable = 12;
			}
			break;
		}
		// Indexes the shuffled arrays directly, so each array needs at least as many entries as
		// its largest count in the table: 9 short, 11 mid and 12 long. Markers switched on by an
		// earlier call are not switched off here.
		for(int i = 0; i < shortRangePick_Count; i++){
			NGUITools.SetActive(shortRangePickPoints[i].gameObject, true);
		}
		for(int i = 0; i < midRangePick_Count; i++){
			Debug.Log("i "+i);
			NGUITools.SetActive(midRangePickPoints[i].gameObject, true);
		}
		for(int i = 0; i < longRangePick_Count; i++){
			NGUITools.SetActive(longRangePickPoints[i].gameObject, true);
		}
	}

	/// <summary>
	/// Picks the tier from the id's range, then switches on the first drop marker in that tier
	/// whose name is the id written in decimal; if none matches, nothing changes. For example, id
	/// 1503 is at least 1000 and below 2000, so the mid array is searched for an object named
	/// "1503". Negative ids fall into the short tier.
	/// </summary>
	public void ActivateDropPoint(int id){
		if(id < shortRangePick_Range){
			for(int i = 0; i < shortRangeDropPoints.Length; i++){
				if(shortRangeDropPoints[i].name == id.ToString()){
					NGUITools.SetActive(shortRangeDropPoints[i].gameObject, true);
					break;
				}
			}
		}
		else if(id < midRangePick_Range){
			for(int i = 0; i < midRangeDropPoints.Length; i++){
				if(midRangeDropPoints[i].name == id.ToString()){
					NGUITools.SetActive(midRangeDropPoints[i].gameObject, true);
					break;
				}
			}
		}
		else if(id < longRangePick_Range){
			for(int i = 0; i < longRangeDropPoints.Length; i++){
				if(longRangeDropPoints[i].name == id.ToString()){
					NGUITools.SetActive(longRangeDropPoints[i].gameObject, true);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Counts the pick markers that NGUITools reports as active across all three tiers; with none
	/// active the result is 0.
	/// </summary>
	public int PickPointLeft(){
		int activeCount = 0;
		for(int i = 0; i < shortRangePickPoints.Length; i++){
			if(NGUITools.GetActive(shortRangePickPoints[i].gameObject)) activeCount++;
		}
		for(int i = 0; i < midRangePickPoints.Length; i++){
			if(NGUITools.GetActive(midRangePickPoints[i].gameObject)) activeCount++;
		}
		for(int i = 0; i < longRangePickPoints.Length; i++){
			if(NGUITools.GetActive(longRangePickPoints[i].gameObject)) activeCount++;
		}
		return activeCount;
	}

	/// <summary>
	/// The same count for the drop markers.
	/// </summary>
	public int DropPointLeft(){
		int activeCount = 0;
		for(int i = 0; i < shortRangeDropPoints.Length; i++){
			if(NGUITools.GetActive(shortRangeDropPoints[i].gameObject)) activeCount++;
		}
		for(int i = 0; i < midRangeDropPoints.Length; i++){
			if(NGUITools.GetActive(midRangeDropPoints[i].gameObject)) activeCount++;
		}
		for(int i = 0; i < longRangeDropPoints.Length; i++){
			if(NGUITools.GetActive(longRangeDropPoints[i].gameObject)) activeCount++;
		}
		return activeCount;
	}
}
