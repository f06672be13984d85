/*
 * Holds the inspector-set tables for health, experience, skills, weapons and potion price, and
 * exposes the last awakened instance through a static property. On its first-run Awake it loads
 * the save, fills the chosen character's five skill names and keeps itself alive across scene
 * loads.
 */
using UnityEngine;

public class DataStore : MonoBehaviour {
	public float[] initialHealth;
	public float[] healthMultipliers;
	
	public float[] levelExpRequirements;
	public float[] skillUseRequirements;

	public WeaponsList[] weaponsList;
	
	public SkillTemplate[] skillList;
	
	public float potionPrice;
	[HideInInspector]
	public int totalHelmets;
	
	static DataStore instance;
	public static DataStore Instance
	{
		get
		{
			return instance;
		}
	}
	
	void Awake(){
		// Set before SaveGame.Load, which reads weaponsList through Instance to get default
		// modifiers.
		instance = this;
		// playerLevel is 0 only before a save has loaded or after SaveGame.DeleteAll, and Load
		// defaults it to 1, so later Awakes skip this block.
		if(PlayerStats.playerLevel == 0){
			totalHelmets = 31;
			SaveGame.Load ();
			// selectedCharacter comes from the save just loaded, and a value outside 0 to 2 leaves
			// equippedSkills unset.
			switch (PlayerStats.selectedCharacter){
				case 0:
					PlayerStats.equippedSkills = new string[5];

					PlayerStats.equippedSkills[0] = "Slash";
					PlayerStats.equippedSkills[1] = "Groundbash";
					PlayerStats.equippedSkills[2] = "Charge";
					PlayerStats.equippedSkills[3] = "Smashingtornado";
					PlayerStats.equippedSkills[4] = "Earthquake";
					break;
				case 1:
					PlayerStats.equippedSkills = new string[5];

					PlayerStats.equippedSkills[0] = "Autoshot";
					PlayerStats.equippedSkills[1] = "Multishot";
					PlayerStats.equippedSkills[2] = "Rocketlauncher";
					PlayerStats.equippedSkills[3] = "Minelauncher";
					PlayerStats.equippedSkills[4] = "Grenadelauncher";
					break;
				case 2:
					PlayerStats.equippedSkills = new string[5];

					PlayerStats.equippedSkills[0] = "Fireball";
					PlayerStats.equippedSkills[1] = "Frostbolt";
					PlayerStats.equippedSkills[2] = "Chainlightning";
					PlayerStats.equippedSkills[3] = "Flamewave";
					PlayerStats.equippedSkills[4] = "Rainoffire";
					break;
			}
			
			Application.targetFrameRate = 60;

			DontDestroyOnLoad(gameObject);
		}
	}
}
