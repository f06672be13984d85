using UnityEngine;
using System.Collections;

public class MobVomitTrollAnimator : MobAnimator {
	MobVomitTrollStateMachine trollSM;
	protected string animNameExploding = "exploding";
	protected AnimationState animExploding;

	/// <summary>
	/// Adds an "exploding" clip played once on layer 3. PlayExplosion plays the scream at 25% of
	/// the clip, then the explosion sound and SpawnExplosion at 80%, and blends out over the last
	/// 20%. With a 2-second clip these fall at 0.5 s and 1.6 s, with a fade from 2.0 s lasting 0.4
	/// s.
	/// </summary>
	protected override void Awake() {
		base.Awake();
		trollSM = GetComponent<MobVomitTrollStateMachine>();
		animationNames.Add('5', animNameExploding);

		// The running animation plays at four times normal speed for this troll.
		animRunning.speed = 4f;
		animExploding = myAnimation[animNameExploding];
		animExploding.wrapMode = WrapMode.Once;
		animExploding.blendMode = AnimationBlendMode.Blend;
		animExploding.layer = 3;
	}

	public IEnumerator PlayExplosion() {
		// The action timer is started alongside the animation, not waited on.
		StartCoroutine(trollSM.CharacterInAction(animExploding.length));
		myAnimation.Play(animNameExploding);
		yield return new WaitForSeconds(animExploding.length * 0.25f);
		trollSM.AttackScreamAS.PlayClip();
		yield return new WaitForSeconds(animExploding.length * 0.55f);
		trollSM.AttackExplosionAS.PlayClip();
		trollSM.SpawnExplosion();
		yield return new WaitForSeconds(animExploding.length * 0.2f);
		myAnimation.Blend(animNameExploding, 0f, animExploding.length * 0.2f);
	}
}
