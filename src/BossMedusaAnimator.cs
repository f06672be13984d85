/*
 * Plays the Medusa boss's legacy-animation attacks and times their effects. Awake fetches each
 * clip's AnimationState and sets it to blend: the single-shot tail, claw and spike wind-up on
 * layer 3, and the looping spike and summon clips on layer 4. Each Play coroutine sets the state
 * machine's CharacterBusy and blends a clip in. It then waits set fractions of the clip's length
 * to toggle trails, play sounds and call the state machine's Spawn methods, and finally blends out
 * and clears CharacterBusy. A summon starts in PlayAttackSummon and ends in the public
 * FinishAttackSummon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossMedusaAnimator : BossAnimator {

	private BossMedusaStateMachine medusaSM;
	
	protected override void Awake(){
		base.Awake();
		medusaSM = GetComponent<BossMedusaStateMachine>();

		animAttackTail = myAnimation[animNameAttackTail];
		animAttackClaw = myAnimation[animNameAttackClaw];
		animAttackSpikesLoad = myAnimation[animNameAttackSpikesLoad];
		animAttackSpikesLoop = myAnimation[animNameAttackSpikesLoop];
		animAttackSummon = myAnimation[animNameAttackSummon];

		animAttackTail.wrapMode = WrapMode.Once;
		animAttackTail.blendMode = AnimationBlendMode.Blend;
		animAttackTail.layer = 3;
		
		animAttackClaw.wrapMode = WrapMode.Once;
		animAttackClaw.blendMode = AnimationBlendMode.Blend;
		animAttackClaw.layer = 3;

		animAttackSpikesLoad.wrapMode		= WrapMode.Once;
		animAttackSpikesLoad.blendMode		= AnimationBlendMode.Blend;
		animAttackSpikesLoad.layer			= 3;

		// The loop clips sit on layer 4, above the layer 3 wind-up, so the spike loop takes
		// priority over the load clip once blended in.
		animAttackSpikesLoop.wrapMode		= WrapMode.Loop;
		animAttackSpikesLoop.blendMode		= AnimationBlendMode.Blend;
		animAttackSpikesLoop.layer			= 4;

		animAttackSummon.wrapMode		= WrapMode.Loop;
		animAttackSummon.blendMode		= AnimationBlendMode.Blend;
		animAttackSummon.layer			= 4;
	}

	protected string animNameAttackTail				= "attackTail";
	protected AnimationState animAttackTail;
	protected string animNameAttackClaw				= "attackClaw";
	protected AnimationState animAttackClaw;
	protected string animNameAttackSpikesLoad		= "attackSpikesLoad";
	protected AnimationState animAttackSpikesLoad;
	protected string animNameAttackSpikesLoop		= "attackSpikesLoop";
	protected AnimationState animAttackSpikesLoop;
	protected string animNameAttackSummon			= "attackSummon";
	protected AnimationState animAttackSummon;

	//Attack Tail
	public IEnumerator PlayAttackTail(){
		medusaSM.CharacterBusy = true;

		// The waits add up to the whole clip. With a 2 s clip the trails start at 0.66 s, the
		// swoosh plays at 0.76 s and damage spawns at 0.86 s. The trails stop at 1.12 s, blend-out
		// starts at 1.6 s and CharacterBusy clears at 2.0 s.
		myAnimation.Blend(animNameAttackTail, targetWeight: 1, fadeLength: animAttackTail.length * 0.1f);

		yield return new WaitForSeconds(animAttackTail.length * 0.33f);

		for (int i = 0 ; i < medusaSM.attackTailTrailRenderers.Length ; i++ ) {
			medusaSM.attackTailTrailRenderers[i].emit = true;
		}
		yield return new WaitForSeconds(animAttackTail.length * 0.05f);
		AudioSourceExtension.PlayClip(medusaSM.AttackTailSwooshAS);
		yield return new WaitForSeconds(animAttackTail.length * 0.05f);
		AudioSourceExtension.PlayClip(medusaSM.AttackTailAS);
		// The hit sound and SpawnAttackTail fall on the same frame.
		medusaSM.SpawnAttackTail();
		yield return new WaitForSeconds(animAttackTail.length * 0.13f);

		for (int i = 0 ; i < medusaSM.attackTailTrailRenderers.Length ; i++ ) {
			medusaSM.attackTailTrailRenderers[i].emit = false;
		}

		yield return new WaitForSeconds(animAttackTail.length * 0.24f);

		myAnimation.Blend(animNameAttackTail, targetWeight: 0f, fadeLength: animAttackTail.length * 0.2f);

		yield return new WaitForSeconds(animAttackTail.length * 0.2f);

		medusaSM.CharacterBusy = false;
	}

	//Attack Claw
	public IEnumerator PlayAttackClaw(){
		medusaSM.CharacterBusy = true;

		myAnimation.Blend(animNameAttackClaw, targetWeight: 1, fadeLength: animAttackClaw.length * 0.1f);

		// This follows the tail's pattern with its own fractions, which also sum to the full clip:
		// 0.31, 0.05, 0.09, 0.15, 0.2 and 0.2.
		yield return new WaitForSeconds(animAttackClaw.length * 0.31f);

		for (int i = 0 ; i < medusaSM.attackClawTrailRenderers.Length ; i++ ) {
			medusaSM.attackClawTrailRenderers[i].emit = true;
		}

		yield return new WaitForSeconds(animAttackClaw.length * 0.05f);
		AudioSourceExtension.PlayClip(medusaSM.AttackClawSwooshAS);
		yield return new WaitForSeconds(animAttackClaw.length * 0.09f);
		AudioSourceExtension.PlayClip(medusaSM.AttackClawAS);
		medusaSM.SpawnAttackClaw();
		yield return new WaitForSeconds(animAttackClaw.length * 0.15f);
		for (int i = 0 ; i < medusaSM.attackClawTrailRenderers.Length ; i++ ) {
			medusaSM.attackClawTrailRenderers[i].emit = false;
		}

		yield return new WaitForSeconds(animAttackClaw.length * 0.2f);

		myAnimation.Blend(animNameAttackClaw, targetWeight: 0f, fadeLength: animAttackClaw.length * 0.2f);

		yield return new WaitForSeconds(animAttackClaw.length * 0.2f);

		medusaSM.CharacterBusy = false;
	}

	//Attack Spikes
	public IEnumerator PlayAttackSpikes(){
		medusaSM.CharacterBusy = true;

		myAnimation.Blend(animNameAttackSpikesLoad, targetWeight: 1, fadeLength: animAttackSpikesLoad.length * 0.1f);

		yield return new WaitForSeconds(animAttackSpikesLoad.length * 0.8f);

		// The loop blends in at 80% of the wind-up, and spikes begin once the wind-up's full
		// length has passed.
		myAnimation.Blend(animNameAttackSpikesLoop, targetWeight: 1, fadeLength: animAttackSpikesLoop.length * 0.1f);

		yield return new WaitForSeconds(animAttackSpikesLoad.length * 0.2f);
		// Rotation stays locked while spikes spawn, so the boss keeps facing along the line
		// computed below.
		medusaSM.lockRotation = true;

		Vector3 initialPosition = medusaSM.placeholderBashPos.position;
		// The line runs from the bash placeholder toward the target for attackSpikesRange, held at
		// the placeholder's height; each spike is placed along it and given its index.
		Vector3 targetPosition = initialPosition + (medusaSM.TargetTransform.position - initialPosition).normalized * medusaSM.attackSpikesRange;
		targetPosition.y = initialPosition.y;
		Vector3 distance = targetPosition - initialPosition;
		float percent = 0;
		for( int i = 0 ; i < medusaSM.attackSpikesCount ; i ++ ) {
			percent = i / medusaSM.attackSpikesCount;
			medusaSM.SpawnAttackSpikes( initialPosition + distance * percent, i );
			// One spike appears per attackSpikesInterval, so more spikes make the attack last
			// longer.
			yield return new WaitForSeconds ( medusaSM.attackSpikesInterval );
		}
		medusaSM.lockRotation = false;
		yield return new WaitForSeconds(animAttackSpikesLoop.length * 0.1f);

		myAnimation.Blend(animNameAttackSpikesLoop, targetWeight: 0f, fadeLength: animAttackSpikesLoop.length * 0.2f);

		yield return new WaitForSeconds(animAttackSpikesLoop.length * 0.2f);

		// The spikes cooldown starts only after the whole attack, blend-out included, has
		// finished.
		StartCoroutine(medusaSM.AttackSpikesCooldown());
		medusaSM.CharacterBusy = false;
	}

	//Attack Summon
	public IEnumerator PlayAttackSummon(){
		medusaSM.CharacterBusy = true;
		// Resistance stays at 0.1 for the whole summon, and FinishAttackSummon puts it back to 1.
		medusaSM.myBossHealthHandler.resistance = 0.1f;

		myAnimation.Blend(animNameAttackSummon, targetWeight: 1, fadeLength: animAttackSummon.length * 0.2f);
		medusaSM.shadowAnimation.Play("ShadowAnimSummonStart");

		yield return new WaitForSeconds(animAttackSummon.length * 0.2f);
		for( int i = 0 ; i < (medusaSM.spawnParticles.Length) - 1 ; i++ ){
			medusaSM.spawnParticles[i].enableEmission = true;
		}
		for( int i = 0 ; i < medusaSM.spawnTrails.Length ; i++ ){
			medusaSM.spawnTrails[i].emit = true;
		}
		for( int i = 0 ; i < medusaSM.spawnPoints.Length ; i++ ){
			medusaSM.SpawnEnemy(i);
			// summoning is set after each spawn, so it turns true with the first enemy.
			medusaSM.summoning = true;
			yield return new WaitForSeconds(medusaSM.timeBetweenEnemies);
		}
		yield return new WaitForSeconds(medusaSM.timeAfterSummons);

		// Not when the minions' deaths have ended the summon already.
		if(medusaSM.summoning)
			StartCoroutine(FinishAttackSummon());
	}
	public IEnumerator FinishAttackSummon(){
		// Clearing summoning first stops the check at the end of PlayAttackSummon from starting a
		// second finish.
		medusaSM.summoning = false;
		for( int i = 0 ; i < (medusaSM.spawnParticles.Length) - 1 ; i++ ){
			medusaSM.spawnParticles[i].enableEmission = false;
		}
		for( int i = 0 ; i < medusaSM.spawnTrails.Length ; i++ ){
			medusaSM.spawnTrails[i].emit = false;
		}

		myAnimation.Blend(animNameAttackSummon, targetWeight: 0f, fadeLength: animAttackSummon.length * 0.2f);
		medusaSM.shadowAnimation.Play("ShadowAnimSummonEnd");

		yield return new WaitForSeconds(animAttackSummon.length * 0.2f);
		// After the blend-out the target is dropped and TimerForSummon restarts, then the boss is
		// released.
		medusaSM.RemoveTarget();
		StartCoroutine(medusaSM.TimerForSummon());
		medusaSM.myBossHealthHandler.resistance = 1f;
		medusaSM.CharacterBusy = false;
	}
}
