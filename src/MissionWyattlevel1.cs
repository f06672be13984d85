using UnityEngine;

public class MissionWyattlevel1 : MissionRootClass
{

	protected void Awake()
	{
        id = "Wyattlevel1"; // must be the same on all mission fields
        difficulty = 3;

        targetProgress = 1;

        // This event is shared with the other Wyatt missions, and OnDestroy unsubscribes it.
        GlobalStats.onLevelPlayedWyatt += CheckObjective;
    }

    private void OnDestroy()
    {
        GlobalStats.onLevelPlayedWyatt -= CheckObjective;
    }
}
