/*
 * Trigger flag that is true while a collider stays inside it and false after a collider exits.
 */
using UnityEngine;

public class GroundChecker : MonoBehaviour {
	
	[HideInInspector]
	public bool grounded;
	
	void OnTriggerStay (Collider col) {
		grounded = true;
	}
	
	void OnTriggerExit (Collider col) {
		grounded = false;
	}
}
