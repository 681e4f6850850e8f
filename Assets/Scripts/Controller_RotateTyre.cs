using UnityEngine;

public class Controller_RotateTyre : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 2500 degrees per second about local Z, whatever the frame rate.
		transform.Rotate(Vector3.forward * 2500 * Time.deltaTime);
	}
}
