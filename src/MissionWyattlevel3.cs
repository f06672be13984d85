using UnityEngine;

public class MissionWyattlevel3 : MissionRootClass
{

	protected void Awake()
	{
        id = "Wyattlevel3"; // must be the same on all mission fields
        difficulty = 7;

        // Listens to the same event as the other Wyatt missions, but the target progress is 3.
        targetProgress = 3;

        GlobalStats.onLevelPlayedWyatt += CheckObjective;
    }

    private void OnDestroy()
    {
        GlobalStats.onLevelPlayedWyatt -= CheckObjective;
    }
}
