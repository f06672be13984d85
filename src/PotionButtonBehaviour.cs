/*
 * On click, sends message to targetObject by name; without a receiver nothing happens.
 */
using UnityEngine;

public class PotionButtonBehaviour : MonoBehaviour 
{
	[HideInInspector] public GameObject targetObject;
	public string message;
	
	void OnClick()
	{
		print ("teste");
		targetObject.SendMessage(this.message, SendMessageOptions.DontRequireReceiver);
	}
}
