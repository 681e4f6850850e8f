/*
 * Passes its component to DontDestroyOnLoad at start, so the whole GameObject survives scene
 * loads.
 */
using UnityEngine;

public class Controller_NonDestructible : MonoBehaviour {
	
	void Start () {
		
		DontDestroyOnLoad(this);
	}
}
