using UnityEngine;

public class MissionWyattlevel2 : MissionRootClass
{

	protected void Awake()
	{
        id = "Wyattlevel2"; // must be the same on all mission fields
        difficulty = 5;

        // Listens to the same event as Wyattlevel1, but the target progress is 2.
        targetProgress = 2;

        GlobalStats.onLevelPlayedWyatt += CheckObjective;
	}

    private void OnDestroy()
    {
        GlobalStats.onLevelPlayedWyatt -= CheckObjective;
    }
}
