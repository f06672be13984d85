/*
 * Times the baby dragon's two attacks on animation layer 3. Each coroutine marks the state machine
 * busy for the clip length and starts the clip. It then waits fixed fractions of the clip before
 * calling back into MobBabyDragonStateMachine for sound and spawns, and blends the clip out at the
 * end.
 */
using UnityEngine;
using System.Collections;

public class MobBabyDragonAnimator : MobAnimator {

	private MobBabyDragonStateMachine dragonSM;

	// Custom Animations
	protected AnimationState animAttackRange;
	protected AnimationState animAttackMelee;
	
	protected string animNameAttackRange = "attackRange";
	protected string animNameAttackMelee = "attackMelee";

	//-------------------------------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();
		
		dragonSM = GetComponent<MobBabyDragonStateMachine>();
		
		// Key characters '5' and '6' map to these clip names in the inherited animationNames
		// table.
		animationNames.Add('5', animNameAttackRange);
		animationNames.Add('6', animNameAttackMelee);
		
		animAttackRange = myAnimation[animNameAttackRange];
		animAttackMelee = myAnimation[animNameAttackMelee];
		
		animAttackRange.wrapMode = WrapMode.Once;
		animAttackRange.blendMode = AnimationBlendMode.Blend;
		// Layer 3 with Blend mode plays the attack over clips on lower layers. WrapMode.Once stops
		// it after one pass.
		animAttackRange.layer = 3;
		
		animAttackMelee.wrapMode = WrapMode.Once;
		animAttackMelee.blendMode = AnimationBlendMode.Blend;
		animAttackMelee.layer = 3;
	}

	//-------------------------------------------------------------------------------
	public IEnumerator PlayAttackRange()
	{
		StartCoroutine(dragonSM.CharacterInAction(animAttackRange.length));
		myAnimation.Play(animNameAttackRange);
		// The fireball leaves at 56% of the clip. For a 1 s clip that is 0.56 s; blend-out then
		// starts at 0.80 s and lasts 0.2 s, ending with the clip.
		yield return new WaitForSeconds(animAttackRange.length * 0.56f);
		AudioSourceExtension.PlayClip(dragonSM.AttackRangeAudioSources);
		dragonSM.SpawnAttackRange();

		yield return new WaitForSeconds(animAttackRange.length * 0.24f);
		myAnimation.Blend(animNameAttackRange, 0f, animAttackRange.length * 0.2f);
	}

	//-------------------------------------------------------------------------------
	public IEnumerator PlayAttackMelee()
	{
		StartCoroutine(dragonSM.CharacterInAction(animAttackMelee.length));
		// Melee blends in over the first 20% instead of using Play. Breath particles come at 20%,
		// damage at 40%, and the blend-out runs from 80% to 100%.
		myAnimation.Blend(animNameAttackMelee, 1f, animAttackMelee.length * 0.2f);
		yield return new WaitForSeconds(animAttackMelee.length * 0.2f);
		AudioSourceExtension.PlayClip(dragonSM.AttackMeleeAudioSources);
		dragonSM.SpawnAttackMeleeParticles();

		yield return new WaitForSeconds(animAttackMelee.length * 0.2f);
		dragonSM.SpawnAttackMelee();
		
		yield return new WaitForSeconds(animAttackMelee.length * 0.4f);
		myAnimation.Blend(animNameAttackMelee, 0f, animAttackMelee.length * 0.2f);
	}
	
}
