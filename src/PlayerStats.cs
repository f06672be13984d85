/*
 * Static player state shared across scenes: selected character, potions, gold, level and
 * experience, plus three-slot arrays indexed by character (0 Dante, 1 Wyatt, 2 Lyle, as in
 * CharacterName). Each skill-use coroutine counts one use for its character, raises onSkillUse,
 * then ignores further calls for skillUseCooldown seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class PlayerStats {
	public enum CharacterName { DANTE = 0, WYATT = 1, LYLE = 2 }
	
	public delegate void OnSkillUse();
	public static event OnSkillUse onSkillUse;
	
	/// <summary>
	/// While a flag is set, that character's coroutine ends at once without counting.
	/// </summary>
	static bool danteSkillUseRunning = false;
	static bool wyattSkillUseRunning = false;
	static bool lyleSkillUseRunning = false;
	
	public static int selectedCharacter = 0;
	public static bool characterSelected = false;
	
	public static int availablePotions = 0;
	static float skillUseCooldown = 0.3f;
	
	public static float gold;
	public static int playerLevel;
	public static float playerExperience;
	public static float[] skillUse = new float[3];
	public static int[] equippedHelmet =  new int[3];
	public static int[] equippedWeapon =  new int[3];
	public static float[] damageModifier = new float[3];
	public static float[] healthModifier = new float[3];
	public static string[] equippedSkills;

	public static List<GameObject> activeCharacters;
	public static List<HealthHandler> activeHealthHandlers;
	
	public static IEnumerator DanteSkillUse(){
		if(!danteSkillUseRunning){
			danteSkillUseRunning = true;
			skillUse[0] += 1;
			if (onSkillUse != null) {
				onSkillUse ();
			}

			// The flag stays set through this wait, so a call within 0.3 s of a counted one adds
			// nothing.
			yield return new WaitForSeconds(skillUseCooldown);
			danteSkillUseRunning = false;
		}
	}
	public static IEnumerator WyattSkillUse(){
		if(!wyattSkillUseRunning){
			wyattSkillUseRunning = true;
			// Wyatt gains 0.3 per counted use instead of 1, so ten counted uses add 3.0.
			skillUse[1] += 0.3f;
			if (onSkillUse != null) {
				onSkillUse ();
			}
			
			yield return new WaitForSeconds(skillUseCooldown);
			wyattSkillUseRunning = false;
		}
	}
	public static IEnumerator LyleSkillUse(){
		if(!lyleSkillUseRunning){
			lyleSkillUseRunning = true;
			skillUse[2] += 1;
			if (onSkillUse != null) {
				onSkillUse ();
			}
			
			yield return new WaitForSeconds(skillUseCooldown);
			lyleSkillUseRunning = false;
		}
	}
}
