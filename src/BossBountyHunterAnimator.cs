/*
 * Plays the bounty hunter boss's four attack animations and times gameplay events against them.
 * Awake looks up each clip's AnimationState and sets its wrap mode, blending and layer. Each Play
 * coroutine is started by the state machine. It blends a clip in, waits set fractions of the clip
 * length, and calls back into the state machine to play sounds and spawn projectiles. It sets the
 * state machine's CharacterBusy and lockRotation flags for the attack and clears them after a tail
 * delay. The looping attacks end only because the state machine's spawn callbacks raise the
 * counters these loops test.
 */
using UnityEngine;
using System.Collections;

public class BossBountyHunterAnimator : BossAnimator 
{
	
	#region Class Specific Variables
	
	private BossBountyHunterStateMachine hunterSM;
	
	protected AnimationState animAttackHeavy;
	protected AnimationState animAttackContinuous;
	protected AnimationState animAttackJump;
	protected AnimationState animAttackHailLoop;
	
	/// <summary>
	/// Heavy attack animation.
	/// </summary>
	protected string animNameAttackHeavy = "attackHeavy";
	/// <summary>
	/// Continuous attack animation.
	/// </summary>
	protected string animNameAttackContinuous = "attackContinuous";
	/// <summary>
	/// Jump attack animation.
	/// </summary>
	protected string animNameAttackJump = "attackJump";
	/// <summary>
	/// Hail attack loop animation.
	/// </summary>
	protected string animNameAttackHailLoop = "attackHailLoop";
	#endregion
	
	#region Methods Unity Specific
	
	protected override void Awake() 
	{		
		base.Awake();		
		
		hunterSM = GetComponent<BossBountyHunterStateMachine>();
		
		// animRunning comes from the base animator; a speed of 2 plays the run at double rate.
		animRunning.speed = 2f;

		animAttackHeavy = myAnimation[animNameAttackHeavy];
		animAttackContinuous = myAnimation[animNameAttackContinuous];
		animAttackJump = myAnimation[animNameAttackJump];
		animAttackHailLoop = myAnimation[animNameAttackHailLoop];
		
		// Animation
		animAttackHeavy.wrapMode = WrapMode.Once;
		animAttackHeavy.blendMode = AnimationBlendMode.Blend;
		// Heavy and jump share layer 3, while continuous uses 4 and hail uses 5, so in Unity's
		// Animation system the looping attacks get weight ahead of the one-shot ones.
		animAttackHeavy.layer = 3;
		
		animAttackContinuous.wrapMode = WrapMode.Loop;
		animAttackContinuous.blendMode = AnimationBlendMode.Blend;
		animAttackContinuous.layer = 4;
		// At speed 2 the clip plays in half its length, which is why the waits in
		// PlayAttackContinuous divide by speed.
		animAttackContinuous.speed = 2f;
		
		animAttackJump.wrapMode = WrapMode.Once;
		animAttackJump.blendMode = AnimationBlendMode.Blend;
		animAttackJump.layer = 3;

		animAttackHailLoop.wrapMode = WrapMode.Loop;
		animAttackHailLoop.blendMode = AnimationBlendMode.Blend;
		animAttackHailLoop.layer = 5;
	}

	
	#endregion
	
	#region Methods
	
	public IEnumerator PlayAttackHail()
	{
		hunterSM.lockRotation = true;
		hunterSM.CharacterBusy = true;
		animAttackHailLoop.time = 0f;
		// Fades in over 16% of the clip length.
		myAnimation.Blend(animNameAttackHailLoop, 1f, animAttackHailLoop.length * 0.16f);
		// The waits in one pass sum to 0.08+0.09+0.29+0.11+0.43 = 1.0 clip cycle, with two shots
		// per cycle, from hand 1 and then hand 0. The count is only checked here, so an odd
		// attackHailCount of 3 still fires a fourth shot in the second pass.
		while (hunterSM.attackHailCounter < hunterSM.attackHailCount)
		{
			yield return new WaitForSeconds(animAttackHailLoop.length * 0.08f/animAttackHailLoop.speed);
			hunterSM.AttackHailAudioSources.PlayClip();
			yield return new WaitForSeconds(animAttackHailLoop.length * 0.09f/animAttackHailLoop.speed);
			hunterSM.SpawnAttackHail(1);
			yield return new WaitForSeconds(animAttackHailLoop.length * 0.29f/animAttackHailLoop.speed);
			hunterSM.AttackHailAudioSources.PlayClip();
			yield return new WaitForSeconds(animAttackHailLoop.length * 0.11f/animAttackHailLoop.speed);
			hunterSM.SpawnAttackHail(0);

			// Skips the trailing 43% after the last pair so the blend-out starts at once.
			if (hunterSM.attackHailCounter < hunterSM.attackHailCount)
			{
				yield return new WaitForSeconds(animAttackHailLoop.length * 0.43f/animAttackHailLoop.speed);
			}
		}
		myAnimation.Blend(animNameAttackHailLoop, 0f, animAttackHailLoop.length * 0.30f);
		// Unlike the loop waits, this wait is not divided by speed.
		yield return new WaitForSeconds(animAttackHailLoop.length * 0.30f);
		hunterSM.lockRotation = false;
		// Rotation is freed after the fade, but the boss stays busy for a further 2 seconds.
		yield return new WaitForSeconds(2f);
		hunterSM.CharacterBusy = false;
	}

	public IEnumerator PlayAttackContinuous()
	{
		hunterSM.CharacterBusy = true;
		animAttackContinuous.time = 0f;
		myAnimation.Blend(animNameAttackContinuous, 1f, animAttackContinuous.length * 0.1f);
		// One pass waits 0.08+0.12+0.20+0.12+0.48 = 1.0 cycle, so a 1-second clip at speed 2 fires
		// a pair every 0.5 seconds.
		while (hunterSM.attackCount < hunterSM.attackContinuousCount)
		{
			yield return new WaitForSeconds(animAttackContinuous.length * 0.08f/animAttackContinuous.speed);
			hunterSM.AttackContinuousAudioSources.PlayClip();
			yield return new WaitForSeconds(animAttackContinuous.length * 0.12f/animAttackContinuous.speed);
			hunterSM.SpawnAttackContinuous(0);
			yield return new WaitForSeconds(animAttackContinuous.length * 0.20f/animAttackContinuous.speed);
			hunterSM.AttackContinuousAudioSources.PlayClip();
			yield return new WaitForSeconds(animAttackContinuous.length * 0.12f/animAttackContinuous.speed);
			hunterSM.SpawnAttackContinuous(1);

			if (hunterSM.attackCount < hunterSM.attackContinuousCount)
			{
				yield return new WaitForSeconds(animAttackContinuous.length * 0.48f/animAttackContinuous.speed);
			}
		}
		myAnimation.Blend(animNameAttackContinuous, 0f, animAttackContinuous.length * 0.30f);
		yield return new WaitForSeconds(animAttackContinuous.length * 0.30f);
		yield return new WaitForSeconds(0.1f);
		hunterSM.CharacterBusy = false;
	}

	public IEnumerator PlayAttackHeavy()
	{
		hunterSM.CharacterBusy = true;
		myAnimation.Blend(animNameAttackHeavy, 1f, animAttackHeavy.length * 0.1f);
		
		// The hit lands at 55% of the clip, and the following waits of 25% and 20% bring the total
		// to the full clip length.
		yield return new WaitForSeconds(animAttackHeavy.length * 0.55f);
		
		hunterSM.AttackHeavyAudioSources.PlayClip();
		hunterSM.SpawnAttackHeavy();
		yield return new WaitForSeconds(animAttackHeavy.length * 0.25f);
		myAnimation.Blend(animNameAttackHeavy, 0f, animAttackHeavy.length * 0.2f);
		yield return new WaitForSeconds(animAttackHeavy.length * 0.2f);
		// The launch sound plays only after the blend-out finishes.
		hunterSM.AttackHeavyLaunchAudioSources.PlayClip();
		yield return new WaitForSeconds(2f);
		hunterSM.CharacterBusy = false;
	}
	public IEnumerator PlayAttackJump()
	{
		hunterSM.lockRotation = true;
		hunterSM.CharacterBusy = true;
		myAnimation.Blend(animNameAttackJump, 1f, animAttackJump.length * 0.1f);

		// The grenade spawns at 47% of the clip, and the fade ends at 90% of it.
		yield return new WaitForSeconds(animAttackJump.length * 0.47f);

		hunterSM.SpawnAttackJump();
		yield return new WaitForSeconds(animAttackJump.length * 0.28f);
		myAnimation.Blend(animNameAttackJump, 0f, animAttackJump.length * 0.15f);
		yield return new WaitForSeconds(animAttackJump.length * 0.15f);
		yield return new WaitForSeconds(1f);
		hunterSM.CharacterBusy = false;
		// Rotation unlocks only after the extra second, at the same moment CharacterBusy clears.
		hunterSM.lockRotation = false;
	}
	#endregion	
}
