/*
 * On an NGUI click, calls the method named by message on targetObject and ignores a missing
 * receiver.
 */
using UnityEngine;

public class GenericButtonBehaviour : MonoBehaviour {
	
	public GameObject targetObject;
	public string message;
	
	void OnClick(){
		targetObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}
}
