/*
 * Plays the bear's three-hit attack on layer 3. It marks the state machine busy for the clip
 * length and turns on all trail renderers. At set fractions of the clip it plays swoosh and impact
 * sounds and calls SpawnAttack with 0, 1 and 2. Then it turns the trails off and blends the clip
 * out.
 */
using UnityEngine;
using System.Collections;

public class MobBearsAnimator : MobAnimator {
	
	private MobBearsStateMachine bearsSM;

	// Custom Animations
	protected AnimationState animAttack;
	
	protected string animNameAttack = "attack";

	//-------------------------------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();
		
		bearsSM = GetComponent<MobBearsStateMachine>();
		
		animationNames.Add('5', animNameAttack);
		
		// The running clip plays 40% faster than authored.
		animRunning.speed = 1.4f;
		
		animAttack = myAnimation[animNameAttack];
		
		animAttack.wrapMode = WrapMode.Once;
		animAttack.blendMode = AnimationBlendMode.Blend;
		animAttack.layer = 3;
	}
	
	//-------------------------------------------------------------------------------
	public IEnumerator PlayAttack()
	{
		StartCoroutine(bearsSM.CharacterInAction(animAttack.length));
		
		myAnimation.Play(animNameAttack);
		
		// Enable swing render
		for(byte i = 0; i < bearsSM.TTrailRenderer.Length; i++)
			bearsSM.TTrailRenderer[i].emit = true;

		// The waits add up; for a 1 s clip, hits land at 0.19, 0.39 and 0.69 s. Blend-out starts
		// at 0.80 s and takes 0.2 s, ending at 1.0 s.
		yield return new WaitForSeconds(animAttack.length * 0.16f);
		AudioSourceExtension.PlayClip(bearsSM.SwooshEffectAS);

		yield return new WaitForSeconds(animAttack.length * 0.03f);
		AudioSourceExtension.PlayClip(bearsSM.AttackLightEffectAS);
		bearsSM.SpawnAttack(0);

		yield return new WaitForSeconds(animAttack.length * 0.14f);
		AudioSourceExtension.PlayClip(bearsSM.SwooshEffectAS);

		yield return new WaitForSeconds(animAttack.length * 0.06f);
		AudioSourceExtension.PlayClip(bearsSM.AttackLightEffectAS);
		bearsSM.SpawnAttack(1);

		yield return new WaitForSeconds(animAttack.length * 0.22f);
		AudioSourceExtension.PlayClip(bearsSM.SwooshEffectAS);

		yield return new WaitForSeconds(animAttack.length * 0.08f);
		AudioSourceExtension.PlayClip(bearsSM.AttackHeavyEffectAS);
		bearsSM.SpawnAttack(2);
		
		// Disable swing render
		for(byte i = 0; i < bearsSM.TTrailRenderer.Length; i++)
			bearsSM.TTrailRenderer[i].emit = false;
		
		yield return new WaitForSeconds(animAttack.length * 0.11f);
		myAnimation.Blend(animNameAttack, 0f, animAttack.length * 0.2f);
	}
}
