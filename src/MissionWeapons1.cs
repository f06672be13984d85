using UnityEngine;

public class MissionWeapons1 : MissionRootClass 
{
	protected void Awake()
	{
		// Assign the info
		id = "Weapon1";
		difficulty = 2;
		// A single weapon purchase completes this mission.
		targetProgress = 1;
		
		// Add a callback
		GlobalStats.onWeaponBought += CheckObjective;
	}
	
	void OnDestroy()
	{
		// Remove the callback
		GlobalStats.onWeaponBought -= CheckObjective;
	}
}
