using UnityEngine;

public class MissionPotions1 : MissionRootClass 
{
	protected void Awake()
	{
		// Assign the info
		id = "Potion1";
		difficulty = 1;
		// A single potion purchase completes this mission.
		targetProgress = 1;
		
		// Add a callback
		GlobalStats.onPotionBought += CheckObjective;
	}
	
	void OnDestroy()
	{
		// Remove the callback
		GlobalStats.onPotionBought -= CheckObjective;
	}
}
