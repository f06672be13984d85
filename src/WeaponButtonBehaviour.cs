using UnityEngine;

/*
 *	Method to send the index of the clicked button
 */

public class WeaponButtonBehaviour : MonoBehaviour
{
	/// <summary>
	/// Set from code, not the Inspector; must be assigned before the first click or OnClick throws.
	/// </summary>
	[HideInInspector]
	public GameObject targetObject;
	[HideInInspector]
	public int[] itemIndex;
	public string message;
	
	void OnClick() 
	{
		// The whole index array is passed as the single message argument; a missing receiver is
		// silently ignored.
		targetObject.SendMessage(message, itemIndex, SendMessageOptions.DontRequireReceiver);
	}
}
