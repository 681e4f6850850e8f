/*
 * Shows text messages. ShowLowerMessage writes the text to a label under a sprite that Start
 * finds, then plays that sprite's show animation; ShowMidMessage does nothing.
 */
using UnityEngine;

public class Controller_Message : MonoBehaviour
{
	GameObject lowerMessage;

	void Start ()
	{
		lowerMessage = GameObject.Find("UI Root/MessageCentre/Sprite_LowerMessage");
	}

	void Update () {
	
	}
	
	public void ShowMidMessage(string mesg)
	{}
	
	public void ShowLowerMessage(string mesg)
	{
		// Stopping first lets a new message restart the animation from its beginning; Start must
		// have run, or lowerMessage is still null.
		lowerMessage.animation.Stop();
		lowerMessage.transform.FindChild("message").transform.GetComponent<UILabel>().text = mesg;
		lowerMessage.animation.Play("showLowerMessage");
	}
}
