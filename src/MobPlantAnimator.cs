/*
 * Drives the plant's three attacks for its state machine. Each Play coroutine marks the character
 * busy for a span, starts a clip, waits until the hit point, plays a sound and calls back into the
 * state machine to spawn the attack, then fades the clip out. The whirlwind reuses the ranged clip
 * and its timings but keeps the character busy three times longer. ForceFinishAnimations only
 * fades clip weights, so a coroutine that is already running still reaches its spawn call.
 */
using UnityEngine;
using System.Collections;

public class MobPlantAnimator : MobAnimator
{
	private MobPlantStateMachine plantSM;
	
	protected AnimationState animAttackRange;
	protected AnimationState animAttackMelee;
	protected AnimationState animAttackWhirlwind;
	protected AnimationState animAttackDazed;
	
	protected string animNameAttackRange = "attackRange";
	protected string animNameAttackMelee = "attackMelee";
	protected string animNameAttackWhirlwind = "attackWhirlwind";
	protected string animNameAttackDazed = "attackDazed";
	
	protected override void Awake()
	{
		//awake from base
		base.Awake();
		
		//attach the the necessary data
		plantSM = GetComponent<MobPlantStateMachine>();
		
		//change animation names
		animationNames.Add('5',animNameAttackRange);
		animationNames.Add('6',animNameAttackMelee);
		animationNames.Add('7',animNameAttackWhirlwind);
		animationNames.Add('8',animNameAttackDazed);
		
		//get animation state
		animAttackRange = myAnimation[animNameAttackRange];
		animAttackMelee = myAnimation[animNameAttackMelee];
		animAttackWhirlwind = myAnimation[animNameAttackWhirlwind];
		animAttackDazed = myAnimation[animNameAttackDazed];
		
		//set animation state
		animAttackRange.wrapMode = WrapMode.Once;
		animAttackRange.blendMode = AnimationBlendMode.Blend;
		animAttackRange.layer = 3;
		
		//set animation
		animAttackMelee.wrapMode = WrapMode.Once;
		animAttackMelee.blendMode = AnimationBlendMode.Blend;
		animAttackMelee.layer = 3;

		//set animation state
		animAttackWhirlwind.wrapMode = WrapMode.Loop;
		animAttackWhirlwind.blendMode = AnimationBlendMode.Blend;
		animAttackWhirlwind.layer = 3;

		//set animation
		animAttackDazed.wrapMode = WrapMode.Loop;
		animAttackDazed.blendMode = AnimationBlendMode.Blend;
		animAttackDazed.layer = 4;
		// The dazed loop sits on layer 4, above the three attack clips on layer 3, and plays at
		// 80% speed.
		animAttackDazed.speed = 0.8f;
	}
	public IEnumerator PlayAttackRange()
	{
		StartCoroutine(plantSM.CharacterInAction(animAttackRange.length));
		
		myAnimation.Play(animNameAttackRange);
		// The spawn happens 29% into the clip, and the fade starts at 80% and fills the final 20%:
		// for a 1 s clip the spit appears at 0.29 s and the fade runs from 0.8 s to 1.0 s.
		yield return new WaitForSeconds(animAttackRange.length*0.29f);
		plantSM.AttackRangedClipAS.PlayClip();
		plantSM.SpawnAttackRange();
		yield return new WaitForSeconds(animAttackRange.length*0.51f);
		myAnimation.Blend(animNameAttackRange,0f,animAttackRange.length*0.2f);
	}
	
	public IEnumerator PlayAttackMelee()
	{
		StartCoroutine(plantSM.CharacterInAction(animAttackMelee.length));
		
		// Melee blends in rather than restarting the clip, hits at 47% and fades from 80% of the
		// length, so it ends on the same timing as the ranged attack.
		myAnimation.Blend(animNameAttackMelee,1f,animAttackMelee.length*0.2f);
		yield return new WaitForSeconds(animAttackMelee.length*0.47f);
		plantSM.AttackMeleeClipAS.PlayClip();
		plantSM.SpawnAttackMeleeParticles();
		plantSM.SpawnAttackMelee();
		yield return new WaitForSeconds(animAttackMelee.length*0.33f);
		myAnimation.Blend(animNameAttackMelee,0f,animAttackMelee.length*0.2f);
	}
	
	public IEnumerator PlayAttackWhirlwind()
	{
		StartCoroutine(plantSM.CharacterInAction(animAttackRange.length*3));
		
		myAnimation.Play(animNameAttackRange);
		yield return new WaitForSeconds(animAttackRange.length*0.29f);
		plantSM.AttackRangedClipAS.PlayClip();
		plantSM.SpawnAttackWhirlwind();
		yield return new WaitForSeconds(animAttackRange.length*0.51f);
		myAnimation.Blend(animNameAttackRange,0f,animAttackRange.length*0.2f);
	}
	
	public void ForceFinishAnimations()
	{
		myAnimation.Blend(animNameAttackWhirlwind,0f,animAttackWhirlwind.length*0.2f);
		myAnimation.Blend(animNameAttackDazed,0f,animAttackDazed.length*0.2f);
		myAnimation.Blend(animNameAttackMelee,0f,animAttackMelee.length*0.2f);
		myAnimation.Blend(animNameAttackRange,0f,animAttackRange.length*0.2f);
	}
}
