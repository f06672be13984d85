using UnityEngine;

public class MissionGold1000 : MissionRootClass 
{
	protected void Awake()
	{
		// Assign the info
		id = "Gold1000";
		difficulty = 3;
		targetProgress = 1000;
		
		// Add a callback for the money
		GlobalStats.onMoneyAcquired += CheckObjectiveGold;
	}
	
	/// <summary>
	/// Adds each gold amount; on reaching 1000 it clamps, completes the mission and removes itself.
	/// </summary>
	protected void CheckObjectiveGold(int quantity)
	{
		currentProgress += quantity;
		MissionsHandler.Instance.UpdateMission(index, currentProgress, targetProgress);
		
		// Check if the objective have been fulfilled
		if(currentProgress >= targetProgress) 
		{
			// Clamped so a big payout cannot report more than 1000.
			currentProgress = targetProgress;
			
			// Complete the mission
			MissionsHandler.Instance.CompleteMission(index);
			
			// Destroy the objective controller
			Destroy(this);
		}
	}
	
	/// <summary>
	/// Also runs on Destroy(this) after completion, so the event never calls a dead component.
	/// </summary>
	void OnDestroy()
	{
		// Remove the callback
		GlobalStats.onMoneyAcquired -= CheckObjectiveGold;
	}
}
