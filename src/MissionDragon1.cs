using UnityEngine;

/// <summary>
/// Kill mission for boss 3; while alive it adds one entry for boss 3 to favoredNextBoss.
/// </summary>
public class MissionDragon1 : MissionRootClass 
{
	protected void Awake()
	{
		// Assign the info
		id = "Dragon1";
		difficulty = 3;
		targetProgress = 1;
		
		// Add a callback
		GlobalStats.onBossDragonKill += CheckObjective;
		
		// Add the favored boss to the list
		GlobalProgress.favoredNextBoss.Add(3);
	}
	
	/// <summary>
	/// Removes exactly one boss-3 entry, so other missions' entries for the same boss stay.
	/// </summary>
	void OnDestroy()
	{
		// Remove the favored boss from the list
		if(GlobalProgress.favoredNextBoss.Count > 0) 
		{
			if(GlobalProgress.favoredNextBoss[0] == 3) 
			{
				// If it is the first boss of the list (normally it is) remove that instance
				GlobalProgress.favoredNextBoss.RemoveAt(0);
			}
			else
			{
				// If it is not search in the list
				for(int i = 0; i < GlobalProgress.favoredNextBoss.Count; i++) 
				{
					if(GlobalProgress.favoredNextBoss[i] == 3) 
					{
						GlobalProgress.favoredNextBoss.RemoveAt(i);
						break;
					}
				}
			}
		}
		
		// Remove the callback
		GlobalStats.onBossDragonKill -= CheckObjective;
	}
}
