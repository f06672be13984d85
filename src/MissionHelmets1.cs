using UnityEngine;

public class MissionHelmets1 : MissionRootClass 
{
	protected void Awake()
	{
		// Assign the info
		id = "Helmet1";
		difficulty = 1;
		// A single hat equip completes this mission.
		targetProgress = 1;
		
		// Add a callback
		GlobalStats.onHatEquip += CheckObjective;
	}
	
	void OnDestroy()
	{
		// Remove the callback
		GlobalStats.onHatEquip -= CheckObjective;
	}
}
