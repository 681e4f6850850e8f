using UnityEngine;

public class Controller_RotateButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 80 degrees per second about the z axis, independent of frame rate.
		transform.Rotate(Vector3.forward * 80 * Time.deltaTime);
	}
}
