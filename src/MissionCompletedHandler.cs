/*
 * Shows a mission-completed banner. Awake creates the sound sources and parks the banner hidden at
 * botPos. MissionCompleted runs as a coroutine: it fills the banner from a MissionTemplate, plays
 * the sound, slides the banner up to topPos, holds it, then slides it back down and hides it. The
 * tweening flag queues overlapping calls, which poll every half second until the current banner is
 * done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionCompletedHandler : MonoBehaviour 
{
	public MissionInfo missionInfo;
	public GameObject missionGO;
	public Transform topPos;
	public Transform botPos;
	public float tweenSpeed = 0.5f;
	public float timeBeingDisplayed = 3;
	
	bool tweening;
	
	public AudioClip missionCompletedClip;
	private AudioSource[] missionCompletedClipAS;
	
	void Awake()
	{
		missionCompletedClipAS = AudioSourceExtension.AttachAudioSources(missionCompletedClipAS, missionCompletedClip, transform, 2, false);
		missionCompletedClipAS[0].gameObject.AddComponent<SFXListener>();
		
		missionGO.transform.localPosition = botPos.localPosition;
		missionGO.SetActive(false);
	}
	
	/*
	 *	Actual method containing the animation and sound of an earned mission
	 */
	public IEnumerator MissionCompleted(MissionTemplate mission)
	{
		while(tweening) 
		{
			yield return new WaitForSeconds(0.5f);
		}
		
		missionGO.SetActive(true);
		tweening = true;
		
		// Set the information of the mission
		// Icon
		missionInfo.missionIcon.spriteName = mission.missionId;
		// Text
		LanguageDictionary.SetNGUIString(missionInfo.missionDescription, mission.missionId);
		// Progress
		missionInfo.missionProgression.text = mission.missionTargetProgress.ToString()+"/"+mission.missionTargetProgress.ToString();
		// Stars
		for(int i = 0; i < missionInfo.missionStars.Length; i++) 
		{
			// Stars with an index up to missionDifficulty stay shown, so a difficulty of 2 shows
			// stars 0 to 2, three in all.
			if(i > mission.missionDifficulty) 
			{
				if(missionInfo.missionStars[i].activeSelf) 
				{
					// If it is active disable
					missionInfo.missionStars[i].SetActive(false);
				}
			}
			else
			{
				if(!missionInfo.missionStars[i].activeSelf) 
				{
					// If it is disable set to active
					missionInfo.missionStars[i].SetActive(true);
				}
			}
		}
		
		// Reproducir sonido de Mission Completed
		AudioSourceExtension.PlayClip(missionCompletedClipAS);
		
		TweenPosition.Begin(missionGO, tweenSpeed, topPos.localPosition).method = UITweener.Method.EaseOut;
		
		// This waits out the slide-in and then the display time; with the defaults, 0.5 + 3 + 0.5
		// gives 4 seconds before the next queued banner can start.
		yield return new WaitForSeconds(tweenSpeed);
		
		yield return new WaitForSeconds(timeBeingDisplayed);
		
		TweenPosition.Begin(missionGO, tweenSpeed, botPos.localPosition).method = UITweener.Method.EaseOut;
		
		yield return new WaitForSeconds(tweenSpeed);
		
		tweening = false;
		
		missionGO.SetActive(false);
	}
}
