using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows move and skill hints and removes itself after both are used or after 20 seconds, whichever
/// comes first.
/// </summary>
public class TutorialHandler : MonoBehaviour 
{
	public GameObject tutorialPanel;
	public GameObject tutorialSkillContainer;
	public GameObject tutorialMoveContainer;
	
	bool skillUsed;
	bool moveUsed;
	/// <summary>
	/// Guards the finish sequence, because Update starts a new FinishTutorial every frame once both
	/// actions are done.
	/// </summary>
	bool coroutineStarted;
	
	void Awake()
	{
		// Add a callback for the skill use
		PlayerStats.onSkillUse += CheckSkillUse;
		
		// Begin the timer coroutine
		StartCoroutine(FinishTutorial(20));
	}
	
	void Update()
	{
		// This can start many coroutines before the flag is set; only the first to pass the wait
		// does the teardown.
		if(skillUsed && moveUsed) 
		{
			// Finish the tutorial
			StartCoroutine(FinishTutorial());
		}
		
		if(!moveUsed)
		{
			// Check for movement
			if(InputMovementController.Instance.movementDirectionX != 0 || InputMovementController.Instance.movementDirectionY != 0)
			{
				moveUsed = true;
				
				// Extend the message panel
				TweenScale.Begin(tutorialMoveContainer, 1, Vector3.zero);
			}
		}
	}
	
	void CheckSkillUse()
	{
		// Set the skilluse to true
		skillUsed = true;
		
		// Hide the message panel
		TweenScale.Begin(tutorialSkillContainer, 1, Vector3.zero);
	}
	
	/// <summary>
	/// Waits waitTime seconds, then hides both panels, waits 2 s for the tweens, unsubscribes and
	/// destroys the panel and this component.
	/// </summary>
	IEnumerator FinishTutorial(float waitTime = 0)
	{
		yield return new WaitForSeconds(waitTime);
		
		// Hide the message panels
		if(!coroutineStarted)
		{
			coroutineStarted = true;
			
			TweenScale.Begin(tutorialMoveContainer, 1, Vector3.zero);
			TweenScale.Begin(tutorialSkillContainer, 1, Vector3.zero);
			
			yield return new WaitForSeconds(2.0f);
			
			// Destroy the callback
			PlayerStats.onSkillUse -= CheckSkillUse;
			
			// Destroy the tutorial
			Destroy(tutorialPanel);	
			// Unsubscribing before destruction stops the static event from calling into a
			// destroyed component.
			Destroy(this);	
		}
	}
}
