/*
 * Runs a troll whose only attack blows itself up. AttackTarget starts the animator's explosion
 * coroutine, which calls SpawnExplosion at the blast moment. SpawnExplosion places the effect at
 * the feet and a level-scaled damage dealer at the troll. It then kills the troll through its own
 * MobHealthHandler and hides its meshes. KillingBlow has two branches: the normal base death when
 * killed by others, and an inline path when self-destructed. A walking sound starts once the
 * fade-in finishes.
 */
using UnityEngine;
using System.Collections;

public class MobVomitTrollStateMachine : MobStateMachine {
	public Transform placeholderFeetPos;
	public GameObject damageDealer;
	public AudioClip attackScream;
	private AudioSource[] attackScreamAS;
	public   AudioClip attackExplosion;
	private AudioSource[] attackExplosionAS;
	public   AudioClip trollWalking;
	private AudioSource[] trollWalkingAS;
	public AudioSource[] AttackScreamAS {get {return attackScreamAS;}}
	public AudioSource[] AttackExplosionAS {get {return attackExplosionAS;}}
	public AudioSource[] TrollWalkingAS {get {return trollWalkingAS;}}

	public float attackDamage, attackForce, attackRadius;
	public GameObject attackExplosionPrefab;
	private ObjectRecycler attackPool;
	private DamageDealer[] attackBehaviour;
	private ObjectRecycler attackExplosionPool;

	public GameObject[] meshObjects;

	private MobVomitTrollAnimator trollAnimator;

	/// <summary>
	/// Stays true unless SpawnExplosion clears it, so deaths from other damage take the base
	/// KillingBlow.
	/// </summary>
	bool shouldFadeOut = true;

	protected override void Awake() {
		base.Awake();
		trollAnimator = GetComponent<MobVomitTrollAnimator>();

		attackPool = new ObjectRecycler();
		attackPool.CreatePool(ObjectName.enemySkillHolder, "VomitTroll-Explosion", damageDealer, 2);
		attackBehaviour = new DamageDealer[attackPool.all.Count];
		for (int i = 0; i < attackPool.all.Count; i++) {
			attackBehaviour[i] = attackPool.all[i].GetComponent<DamageDealer>();
			// Damage gains 10% per player level. The radius is applied as a uniform scale on each
			// of the two pooled dealers.
			attackBehaviour[i].Damage = attackDamage * (1f + PlayerStats.playerLevel * 0.1f);
			attackBehaviour[i].Force = attackForce;
			attackBehaviour[i].gameObject.transform.localScale = new Vector3(attackRadius, attackRadius, attackRadius);
		}
		attackExplosionPool = new ObjectRecycler();
		// Only one explosion effect is pooled.
		attackExplosionPool.CreatePool(ObjectName.enemySkillHolder, "VomitTroll-Explosion-Effects", attackExplosionPrefab, 1);

		attackScreamAS = AudioSourceExtension.AttachAudioSources(attackScreamAS, attackScream, myTransform, 1, false);
		attackScreamAS[0].gameObject.AddComponent<SFXListener>();
		attackExplosionAS = AudioSourceExtension.AttachAudioSources(attackExplosionAS, attackExplosion, myTransform, 1, false);
		attackExplosionAS[0].gameObject.AddComponent<SFXListener>();
		trollWalkingAS = AudioSourceExtension.AttachAudioSources(trollWalkingAS, trollWalking, myTransform, 1, false);
		trollWalkingAS[0].gameObject.AddComponent<SFXListener>();
	}

	protected override IEnumerator StartFadeIn() {
		// Waits for the base fade-in to finish before the walking sound starts.
		yield return StartCoroutine(base.StartFadeIn());
		trollWalkingAS.PlayClip();
	}

	protected override void AttackTarget() {
		Attack();
	}

	public void Attack() {
		StartCoroutine(trollAnimator.PlayExplosion());
	}

	public void SpawnExplosion() {
		attackExplosionPool.Spawn(placeholderFeetPos.position, Quaternion.identity);
		attackBehaviour[attackPool.index].Position = myTransform.position;
		attackPool.Spawn(myTransform.position, Quaternion.identity);
		// Cleared first, since KillingBlow runs inside the TakeDamage call below.
		shouldFadeOut = false;
		// Deals five times max health to itself, so even with the lowest 0.9 roll it dies, and
		// KillingBlow takes the path without the fade-out.
		GetComponent<MobHealthHandler>().TakeDamage(GetComponent<MobHealthHandler>().MaxHealth * 5, true, 0.1f, 2f);
		// Hides the renderers of the first two mesh objects and deactivates the third, so the
		// array needs at least three entries.
		meshObjects[0].renderer.enabled = false;
		meshObjects[1].renderer.enabled = false;
		meshObjects[2].SetActive(false);
	}

	public override void KillingBlow() {
		if (shouldFadeOut) {
			base.KillingBlow();
		} else {
			// Stops coroutines on this component only, then plays the death sound, shadow and
			// death animation.
			StopAllCoroutines();
			audioSourcesDying.PlayClip();
			shadowAnimation.Play();
			StartCoroutine(mobAnimator.PlayDeath());
			gameObject.layer = 16;
			dead = true;
			// Updates the global counters directly: one fewer monster alive, one more killed, and
			// its gold and experience queued.
			GlobalProgress.monstersAlive--;
			GlobalProgress.monstersKilled++;
			GlobalProgress.goldToReceive += goldValue;
			GlobalProgress.xpToReceive += experienceValue;
		}
		// Counted on both branches, so every vomit-troll death is recorded.
		GlobalStats.VomitTrollKill();
	}
}
