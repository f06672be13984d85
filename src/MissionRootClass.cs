/*
 * Base for mission trackers. Each CheckObjective call counts one step and reports progress to
 * MissionsHandler. On reaching the target, the tracker clamps the progress, completes the mission
 * and removes itself.
 */
using UnityEngine;

public class MissionRootClass : MonoBehaviour
{
	[HideInInspector]
	public int index;
	[HideInInspector]
	public int currentProgress;
	[HideInInspector]
	public int targetProgress;

	protected string id;
	protected int difficulty;

	protected void CheckObjective ()
	{
		currentProgress++;
		// Progress is reported before clamping, so the value sent can exceed targetProgress.
		MissionsHandler.Instance.UpdateMission(index, currentProgress, targetProgress);

		if (currentProgress >= targetProgress)
		{
			currentProgress = targetProgress;

			MissionsHandler.Instance.CompleteMission(index);
			Destroy(this);
		}
	}
}
