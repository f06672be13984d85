/*
 * Plays the minion's legacy Animation clips. A coroutine polls the state machine's Moving flag
 * every 0.1 seconds and cross-fades between running and idle. PlayDeath marks the minion busy and
 * plays the dying clip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossMedusaMinionAnimator : MonoBehaviour {
	protected Dictionary <char, string> animationNames;
	
	private BossMedusaMinionStateMachine minionSM;
	protected AnimationState animIdle;
	protected AnimationState animRunning;
	protected AnimationState animDying;
	
	public Animation myAnimation;
	
	protected string animNameIdle = "idle";
	protected string animNameRunning = "running";
	protected string animNameDying = "dying";
	
	protected virtual void Awake(){
		minionSM = GetComponent<BossMedusaMinionStateMachine>();;
		
		animationNames = new Dictionary<char, string>();
		animationNames.Add('0', animNameIdle);
		animationNames.Add('1', animNameRunning);
		animationNames.Add('2', animNameDying);
		
		animIdle = myAnimation[animNameIdle];
		animRunning = myAnimation[animNameRunning];
		animDying = myAnimation[animNameDying];		
		
		animIdle.wrapMode = WrapMode.Loop;
		animIdle.blendMode = AnimationBlendMode.Blend;
		// Speed 0 holds idle on a single frame.
		animIdle.speed = 0;
		
		animRunning.wrapMode = WrapMode.Loop;
		animRunning.blendMode = AnimationBlendMode.Blend;
		animRunning.speed = 0.5f;
		
		animDying.wrapMode = WrapMode.ClampForever;
		animDying.blendMode = AnimationBlendMode.Blend;
		// On layer 10 the dying clip is not stopped by the idle and running cross-fades, which use
		// StopSameLayer and keep running after death.
		animDying.layer = 10;
	}
	
	void OnEnable(){
		// OnDisable stops the loop, so it restarts on each enable.
		StartCoroutine(UpdateCoroutine());
	}
	
	void OnDisable(){
		StopAllCoroutines();
	}
	
	private IEnumerator UpdateCoroutine(){
		while(true){
			if(minionSM.Moving){
				myAnimation.CrossFade(animNameRunning, 0.3f, PlayMode.StopSameLayer);
			}
			else{
				myAnimation.CrossFade(animNameIdle, 0.1f, PlayMode.StopSameLayer);
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	public IEnumerator PlayDeath(){
		minionSM.CharacterBusy = true;
		
		myAnimation.CrossFade(animNameDying, 0f, PlayMode.StopAll);
		// Waits the clip length plus two seconds before the coroutine ends.
		yield return new WaitForSeconds(animDying.length + 2);
	}
}
