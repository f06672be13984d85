/*
 * Adds light and heavy attack clips to a zombie, each played once on layer 3, and times the sounds
 * and damage spawns against the clip length. Each attack starts the state machine's action timer
 * for the full clip. Then it plays a swoosh, then the hit sound together with the matching Spawn
 * call, and finally blends the clip out.
 */
using UnityEngine;
using System.Collections;

public class MobZombieAnimator : MobAnimator {
	MobZombieStateMachine zombieSM;
	protected string animNameAttackLight = "attackLight", animNameAttackHeavy = "attackHeavy";
	protected AnimationState animAttackLight, animAttackHeavy;

	protected override void Awake() {
		base.Awake();
		zombieSM = GetComponent<MobZombieStateMachine>();
		// Maps the keys '5' and '6' to the attack clip names, alongside the base animator's
		// entries.
		animationNames.Add('5', animNameAttackLight);
		animationNames.Add('6', animNameAttackHeavy);

		animAttackLight = myAnimation[animNameAttackLight];
		animAttackHeavy = myAnimation[animNameAttackHeavy];
		animAttackLight.wrapMode = WrapMode.Once;
		animAttackLight.blendMode = AnimationBlendMode.Blend;
		animAttackLight.layer = 3;
		animAttackHeavy.wrapMode = WrapMode.Once;
		animAttackHeavy.blendMode = AnimationBlendMode.Blend;
		animAttackHeavy.layer = 3;
	}

	public IEnumerator PlayAttackLight() {
		// Action timer runs for the whole clip in parallel.
		StartCoroutine(zombieSM.CharacterInAction(animAttackLight.length));
		myAnimation.Play(animNameAttackLight);
		// Light attack: swoosh at 20% and hit at 40%. With a 1-second clip, that is 0.2 s and 0.4
		// s.
		yield return new WaitForSeconds(animAttackLight.length * 0.2f);
		zombieSM.SwooshLightEffectAS.PlayClip();
		yield return new WaitForSeconds(animAttackLight.length * 0.2f);
		zombieSM.AttackHitEffectAS.PlayClip();
		zombieSM.SpawnAttackLight();
		yield return new WaitForSeconds(animAttackLight.length * 0.4f);
		// After 80% of the clip, the weight fades to zero over the remaining 20%.
		myAnimation.Blend(animNameAttackLight, 0f, animAttackLight.length * 0.2f);
	}
	public IEnumerator PlayAttackHeavy() {
		StartCoroutine(zombieSM.CharacterInAction(animAttackHeavy.length));
		myAnimation.Play(animNameAttackHeavy);
		// Heavy attack: swoosh at 24%, hit and damage at 36%, fade after 80% of the heavy clip.
		yield return new WaitForSeconds(animAttackHeavy.length * 0.24f);
		zombieSM.SwooshHeavyEffectAS.PlayClip();
		yield return new WaitForSeconds(animAttackHeavy.length * 0.12f);
		zombieSM.AttackHitEffectAS.PlayClip();
		zombieSM.SpawnAttackHeavy();
		yield return new WaitForSeconds(animAttackHeavy.length * 0.44f);
		myAnimation.Blend(animNameAttackHeavy, 0f, animAttackHeavy.length * 0.2f);
	}
}
