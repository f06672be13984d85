/*
 * Adds two status flags read by CharacterMover: dashing suspends ground movement and bladestorming
 * freezes upper-body aiming.
 */
using UnityEngine;

public class CharacterStatusHandler : StatusHandler {

	[HideInInspector]
	public bool dashing = false;
	
	[HideInInspector]
	public bool bladestorming = false;

}
