/*
 * On click, sends message with itemIndex to targetObject; a missing receiver is ignored rather
 * than raising an error.
 */
using UnityEngine;

public class RewardsButtonBehaviour : MonoBehaviour {

	[HideInInspector]
	public GameObject targetObject;
	[HideInInspector]
	public int itemIndex;
	
	public string message;
	
	void OnClick()
	{
		targetObject.SendMessage(message, itemIndex, SendMessageOptions.DontRequireReceiver);
	}
}
