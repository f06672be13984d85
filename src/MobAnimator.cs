/*
 * Drives a mob's legacy Animation from MobStateMachine flags. While enabled, it cross-fades every
 * 0.1 s to the falling, running or idle clip. It also sets CharacterBusy around falls, hits and
 * death. Awake sets wrap and blend modes and puts dying and takingDamage on higher layers so they
 * play over the base loops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MobAnimator : MonoBehaviour {
	protected Dictionary<char, string>	animationNames;
	MobStateMachine			mobSM;
	
	protected AnimationState	animIdle;
	protected AnimationState	animRunning;
	protected AnimationState	animDying;
	protected AnimationState	animTakingDamage;
	protected AnimationState	animFalling;
	
	public Animation			myAnimation;
	protected string			animNameIdle = "idle";
	protected string			animNameRunning = "running";
	protected string			animNameDying = "dying";
	protected string			animNameTakingDamage = "takingDamage";
	protected string			animNameFalling = "falling";

	private bool fallingLastFrame = false;

	#region INITIALIZATION
	
	protected virtual void Awake () {
		mobSM = GetComponent<MobStateMachine>();
		
		// Maps the digit characters '0' to '4' to the clip names.
		animationNames = new Dictionary<char, string>();
		animationNames.Add('0', animNameIdle);
		animationNames.Add('1', animNameRunning);
		animationNames.Add('2', animNameDying);
		animationNames.Add('3', animNameTakingDamage);
		animationNames.Add('4', animNameFalling);
	
		animIdle = myAnimation[animNameIdle];
		animRunning = myAnimation[animNameRunning];
		animDying = myAnimation[animNameDying];
		animTakingDamage = myAnimation[animNameTakingDamage];
		animFalling = myAnimation[animNameFalling];
	
		animIdle.wrapMode = WrapMode.Loop;
		animIdle.blendMode = AnimationBlendMode.Blend;
		animRunning.wrapMode = WrapMode.Loop;
		animRunning.blendMode = AnimationBlendMode.Blend;
		animDying.wrapMode = WrapMode.ClampForever;
		animDying.blendMode = AnimationBlendMode.Blend;
		// Layer 10 outranks takingDamage on layer 7, and both outrank the loops on the default
		// layer, so dying overrides everything.
		animDying.layer = 10;
		animTakingDamage.wrapMode = WrapMode.Once;
		animTakingDamage.blendMode = AnimationBlendMode.Blend;
		animTakingDamage.layer = 7;
		animFalling.wrapMode = WrapMode.Loop;
		animFalling.blendMode = AnimationBlendMode.Blend;
	}
	
	void OnEnable () {
		StartCoroutine(UpdateCoroutine());
	}
	
	void OnDisable () {
		StopAllCoroutines();
	}

	#endregion
	
	#region ANIMATION CONTROL

	/// <summary>
	/// The busy flag is set while falling and cleared only on the first poll after landing, tracked
	/// by fallingLastFrame, so routine polling does not clear a busy flag set elsewhere.
	/// </summary>
	IEnumerator UpdateCoroutine () {
		while(true) {
			if (mobSM.Falling) {
				fallingLastFrame = true;
				mobSM.CharacterBusy = true;
				myAnimation.CrossFade(animNameFalling, 0.3f);
			}
			else
			{
				if (fallingLastFrame)
				{
					fallingLastFrame = false;
					mobSM.CharacterBusy = false;
				}

				if (mobSM.Moving) {
					myAnimation.CrossFade(animNameRunning, 0.3f);
				} else {
					myAnimation.CrossFade(animNameIdle, 0.1f);
				}
			}

			yield return new WaitForSeconds(0.1f);
		}
	}
	
	/// <summary>
	/// Fades the hit clip in over 10% of its length, holds until 80%, then fades out over 20%; for
	/// a 1 s clip the mob stays busy for 1.0 s.
	/// </summary>
	public IEnumerator PlayHit () {
		mobSM.CharacterBusy = true;
		myAnimation.Blend(animNameTakingDamage, 1, animTakingDamage.length * 0.1f);
		yield return new WaitForSeconds(animTakingDamage.length * 0.8f);
		myAnimation.Blend(animNameTakingDamage, 0, animTakingDamage.length * 0.2f);
		yield return new WaitForSeconds(animTakingDamage.length * 0.2f);
		mobSM.CharacterBusy = false;
	}
	
	/// <summary>
	/// Cuts straight to dying with all other clips stopped; the busy flag is never cleared here.
	/// </summary>
	public IEnumerator PlayDeath () {
		mobSM.CharacterBusy = true;
		myAnimation.CrossFade(animNameDying, 0, PlayMode.StopAll);
		yield return new WaitForSeconds(animDying.length + 2);
	}
		
	#endregion
}
