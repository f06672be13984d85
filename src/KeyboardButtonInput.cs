using UnityEngine;

public class KeyboardButtonInput : MonoBehaviour 
{
	/// <summary>
	/// Removed on Awake, so keyCode has no runtime effect.
	/// </summary>
	public KeyCode keyCode;
	
	void Awake()
	{
		// Destroy the component
		Destroy(this);
	}
}
