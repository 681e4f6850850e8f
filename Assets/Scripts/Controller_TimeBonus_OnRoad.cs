/*
 * A road pickup that adds 10 to the round time limit when a Car object touches it. It then hides
 * itself and reappears once Controller_StaticValues.currentTime reaches its regeneration time, 60
 * units later.
 */
using UnityEngine;

public class Controller_TimeBonus_OnRoad : MonoBehaviour {

	private float regenerateTime = 60;
	private float regenerateTime_Gap = 60;

	void Start()
	{

	}

	// Update is called once per frame
	void Update () 
	{

	}

	void LateUpdate()
	{
		// Spins only while collectable; the collider's enabled state marks whether the bonus is
		// available.
		if(transform.collider.enabled){
			transform.Rotate(Vector3.up * 50 * Time.deltaTime);
		}
	}

	void FixedUpdate()
	{
		if(Controller_StaticValues.currentTime >= regenerateTime)
		{
			regenerateTime = Controller_StaticValues.currentTime + regenerateTime_Gap;
			if(!transform.collider.enabled){
				transform.collider.enabled = true;
				transform.renderer.enabled = true;
			}
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.transform.parent != null)
		{
			// The outer check means an object named Car itself only counts if it also has a
			// parent.
			if(other.transform.parent.name == "Car" || other.transform.name == "Car")
			{
				Controller_StaticValues.currentRound_TimeLimit += 10;
				regenerateTime = Controller_StaticValues.currentTime + regenerateTime_Gap;
				transform.collider.enabled = false;
				transform.renderer.enabled = false;
				
				Instantiate(Resources.Load("Prefabs/CFX_Hit_B Blue"), transform.position, Quaternion.identity);
				
				if(!Controller_StaticValues.showTimerPrompt){
					Controller_StaticValues.timerPromptValue = 10;
					Controller_StaticValues.showTimerPrompt = true;
				}
			}
		}
	}
	
}
