using UnityEngine;

public class MissionSchool1 : MissionRootClass
{

	protected void Awake()
	{
        id = "School1"; // must be the same on all mission fields
        difficulty = 1;

        targetProgress = 1;

        // Must stay paired with the unsubscribe in OnDestroy below.
        GlobalStats.onSchoolPlayed += CheckObjective;

    }

    private void OnDestroy()
    {
        GlobalStats.onSchoolPlayed -= CheckObjective;
    }
}
