/*
 * Drives a boss's legacy Animation. Awake sets up the idle, running and dying clips. While the
 * component is enabled, a coroutine cross-fades every frame to running or idle, depending on
 * BossStateMachine.Moving. PlayDeath marks the state machine busy and switches straight to the
 * dying clip, which sits on a higher layer than the looping clips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossAnimator : MonoBehaviour {
	
	protected string animNameIdle = "idle";
	protected string animNameRunning = "running";
	protected string animNameDying = "dying";
	
	/// <summary>
	/// Maps '0', '1' and '2' to the idle, running and dying clip names.
	/// </summary>
	protected Dictionary<char, string> animationNames;
	
	private BossStateMachine bossSM;
		
	protected AnimationState animIdle;
	protected AnimationState animRunning;
	protected AnimationState animDying;
	
	public Animation myAnimation;
	
	protected virtual void Awake () {
		bossSM = GetComponent<BossStateMachine>();
		
		animationNames = new Dictionary<char, string>();
		animationNames.Add('0', animNameIdle);
		animationNames.Add('1', animNameRunning);
		animationNames.Add('2', animNameDying);
		
		animIdle = myAnimation[animNameIdle];
		animRunning = myAnimation[animNameRunning];
		
		animDying = myAnimation[animNameDying];
		
		animIdle.wrapMode = WrapMode.Loop;
		animIdle.blendMode = AnimationBlendMode.Blend;
		
		animRunning.wrapMode = WrapMode.Loop;
		animRunning.blendMode = AnimationBlendMode.Blend;
		
		// ClampForever holds the final dying pose instead of looping or rewinding.
		animDying.wrapMode = WrapMode.ClampForever;
		animDying.blendMode = AnimationBlendMode.Blend;
		// The layer is above the default layer that idle and running use, so the loop's
		// cross-fades do not replace the death pose.
		animDying.layer = 10;
	}
	
	void OnEnable () {
		StartCoroutine(UpdateCoroutine());
	}
	
	void OnDisable () {
		StopAllCoroutines();
	}
	
	private IEnumerator UpdateCoroutine () {
		while (true) {
			if (bossSM.Moving) {
				myAnimation.CrossFade(animNameRunning, 0.3f);
			}
			else {
				myAnimation.CrossFade(animNameIdle, 0.3f);
			}
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	public IEnumerator PlayDeath () {
		bossSM.CharacterBusy = true;
		myAnimation.CrossFade(animNameDying, 0f, PlayMode.StopAll);
		// A caller can yield on this to wait for the clip plus two seconds; a 3 s clip gives a 5 s
		// wait.
		yield return new WaitForSeconds(animDying.length + 2);
	}

}
