using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds every mission and the active ones. Each active mission runs as a Mission + missionId
/// component on this object; ActiveMissions and ActiveMissionsClass are parallel lists.
/// </summary>
public class MissionsHandler : MonoBehaviour {
	public MissionTemplate[] missionsList;
	public int maxMissionsActive = 3;
	public float xpPerStar;
	
	[HideInInspector]
	public List<MissionTemplate> ActiveMissions = new List<MissionTemplate>();
	[HideInInspector]
	public List<MissionRootClass> ActiveMissionsClass = new List<MissionRootClass>();
	
	private static MissionsHandler instance;
	public static MissionsHandler Instance {
		get { return instance; }
	}
	
	void Awake () {
		instance = this;
		DontDestroyOnLoad(gameObject);
		
		SaveGame.LoadMissions();
		for (int i = 0; i < missionsList.Length; i++) {
			if (missionsList[i].missionActive)
				AttachMission(i);
		}
	}
	
	/// <summary>
	/// Activates the first mission in the list that is neither completed nor active. False when
	/// none is left or maxMissionsActive are already active.
	/// </summary>
	public bool AddMission () {
		if (ActiveMissions.Count >= maxMissionsActive)
			return false;
		for (int i = 0; i < missionsList.Length; i++) {
			if (!missionsList[i].missionCompleted && !missionsList[i].missionActive) {
				missionsList[i].missionActive = true;
				PlayerPrefs.SetInt(missionsList[i].missionId + "Active", 1);
				AttachMission(i);
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Stores the progress clamped to the target, as the mission shows it once completed.
	/// </summary>
	public void UpdateMission (int index, int current, int target) {
		missionsList[index].missionCurrentProgress = Mathf.Min(current, target);
		PlayerPrefs.SetInt(missionsList[index].missionId + "Progress", missionsList[index].missionCurrentProgress);
	}
	
	/// <summary>
	/// Marks the mission completed and shows the banner of the scene, if it has one. It stays in
	/// the active lists until RemoveActiveMission.
	/// </summary>
	public void CompleteMission (int index) {
		missionsList[index].missionCompleted = true;
		PlayerPrefs.SetInt(missionsList[index].missionId + "Completed", 1);
		MissionCompletedHandler banner = FindObjectOfType(typeof(MissionCompletedHandler)) as MissionCompletedHandler;
		if (banner != null)
			banner.StartCoroutine(banner.MissionCompleted(missionsList[index]));
	}
	
	/// <summary>
	/// Takes the mission out of both active lists; the later ones move down one place.
	/// </summary>
	public void RemoveActiveMission (string missionId, int difficulty) {
		for (int i = 0; i < ActiveMissions.Count; i++) {
			if (ActiveMissions[i].missionId == missionId && ActiveMissions[i].missionDifficulty == difficulty) {
				ActiveMissions[i].missionActive = false;
				PlayerPrefs.SetInt(missionId + "Active", 0);
				if (ActiveMissionsClass[i] != null)
					Destroy(ActiveMissionsClass[i]);
				ActiveMissions.RemoveAt(i);
				ActiveMissionsClass.RemoveAt(i);
				return;
			}
		}
	}
	
	/// <summary>
	/// Starts the mission's class with its list index and saved progress. A completed one (still
	/// listed until the level's end) stops at once, as it does when it completes.
	/// </summary>
	void AttachMission (int index) {
		MissionRootClass mission = (MissionRootClass)gameObject.AddComponent("Mission" + missionsList[index].missionId);
		mission.index = index;
		mission.currentProgress = missionsList[index].missionCurrentProgress;
		if (missionsList[index].missionCompleted)
			Destroy(mission);
		ActiveMissions.Add(missionsList[index]);
		ActiveMissionsClass.Add(mission);
	}
}
