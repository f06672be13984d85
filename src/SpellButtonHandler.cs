using UnityEngine;

/*
 *	Button script. Allows the player to cast a spell.
 */

public class SpellButtonHandler : MonoBehaviour 
{
	public int spellIndex;
	
	/// <summary>
	/// Ignored while paused (timeScale 0).
	/// </summary>
	void OnPress(bool isPressed) 
	{
		// Only when pressed and the time is allowing the input
		if(isPressed && Time.timeScale > 0.0f) 
		{
			// Check if the skill is ready to be used
			if(spellIndex != 0) 
			{
				if(PlayerStats.skillUse[PlayerStats.selectedCharacter] >= DataStore.Instance.skillUseRequirements[spellIndex - 1]) 
				{
					// Use the skill
					InputController.UseSpell(spellIndex);
				}
			}
			else
			{
				// Use the skill
				InputController.UseSpell(spellIndex);
			}
		}
	}
}
