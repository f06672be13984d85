using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 *	Script for the potions buttons. This script allows to verify if a potion can be used
 */

public class PotionButtonHandler : MonoBehaviour 
{
	/// <summary>
	/// Only RunCooldown sets this.
	/// </summary>
	private bool onCooldown;
	private bool canBeUsed;

	/// <summary>
	/// Seconds RunCooldown keeps the button locked.
	/// </summary>
	private float potionCooldown = 1.0f;

	/*
	 *	Executed when the button is pressed
	 */
	void OnPress(bool isPressed) 
	{
		// Only if there is not a cooldown in action
		if(!GlobalProgress.levelFinished && !onCooldown) 
		{
			// Acts on press, not release.
			if(isPressed) 
			{
				// Assume that the potion will not work
				canBeUsed = false;
				
				// Check if any role has any missing life
				for(int i = 0; i < PlayerStats.activeHealthHandlers.Count; i++) 
				{
					// One injured active handler is enough for the potion to be used.
					if(PlayerStats.activeHealthHandlers[i].Health < PlayerStats.activeHealthHandlers[i].MaxHealth) 
					{
						canBeUsed = true;
						break;
					}
				}
				
				// If the potion can be used and the player has more potions
				if(canBeUsed && PlayerStats.availablePotions > 0) 
				{
					// Use it on all the players
					PlayerStats.availablePotions--;
					// Saved immediately so the count survives a quit before the level ends.
					PlayerPrefs.SetInt("availablePotions", PlayerStats.availablePotions);
					
					InputController.UsePotion();
					StartCoroutine(RunCooldown());
				}
			}
		}
	}
	
	/*
	 *	Waits in a cooldown after using a potion. The player will not be able to use another potion while the cooldown last.
	 */
	IEnumerator RunCooldown()
	{
		// Blocks OnPress for potionCooldown seconds.
		onCooldown = true;
		
		yield return new WaitForSeconds(potionCooldown);
		
		onCooldown = false;
	}
}
