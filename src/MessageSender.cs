/*
 * Sends the named message to targetObject on press-down only, and does not fail when no receiver
 * exists.
 */
using UnityEngine;

public class MessageSender : MonoBehaviour {
	public GameObject targetObject;
	public string messageToSend;
	
	void OnPress(bool isPressed) {
		if(isPressed) {
			targetObject.SendMessage(messageToSend, SendMessageOptions.DontRequireReceiver);
		}
	}
}
