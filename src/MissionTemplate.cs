using UnityEngine;

/// <summary>
/// One mission of the MissionManager list. missionId names its class, Mission + missionId, and
/// prefixes its storage keys.
/// </summary>
[System.Serializable]
public class MissionTemplate {
	public string missionId;
	public int missionDifficulty;
	public int missionTargetProgress;
	[HideInInspector]
	public int missionCurrentProgress;
	[HideInInspector]
	public bool missionCompleted;
	[HideInInspector]
	public bool missionActive;
}
