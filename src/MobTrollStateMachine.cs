/*
 * Drives a troll's melee attacks on top of MobStateMachine. AttackTarget picks a heavy attack
 * whenever its cooldown has run out, and a light one otherwise. Each choice only starts a
 * MobTrollAnimator coroutine, and the damage is placed by the separate public SpawnAttackHeavy and
 * SpawnAttackLight methods. Awake builds pooled damage dealers for both attacks with level-scaled
 * damage, a pooled heavy-impact effect, and the attack sounds. Update counts the heavy cooldown
 * down, and KillingBlow adds a troll kill to the global stats.
 */
using UnityEngine;

public class MobTrollStateMachine : MobStateMachine {
	public Transform placeholderDamageFront, placeholderBashPos;
	public GameObject damageDealer;
	public AudioClip swooshEffect;
	private AudioSource[] swooshEffectAS;
	public   AudioClip attackLightEffect;
	private AudioSource[] attackLightEffectAS;
	public AudioClip attackHeavyEffect;
	private AudioSource[] attackHeavyEffectAS;

	/// <summary>
	/// These read-only accessors hand out the sound arrays and trail renderer built in Awake.
	/// </summary>
	public AudioSource[] SwooshEffectAS {get {return swooshEffectAS;}}
	public AudioSource[] AttackLightEffectAS {get {return attackLightEffectAS;}}
	public AudioSource[] AttackHeavyEffectAS {get {return attackHeavyEffectAS;}}
	public NewTimedTrailRenderer TTrailRenderer {get {return trailRenderer;}}

	public float attackLightDamage, attackLightForce, attackLightRadius;
	private ObjectRecycler attackLightPool;
	private DamageDealer[] attackLightBehaviour;

	public float attackHeavyDamage, attackHeavyForce, attackHeavyRadius, attackHeavyCooldown;
	/// <summary>
	/// It starts at zero, so the first attack after spawning is always heavy.
	/// </summary>
	private float attackHeavyCooldownTimer;
	public GameObject attackHeavyPrefab;
	private bool attackHeavyOnCooldown;
	private ObjectRecycler attackHeavyPool;
	private DamageDealer[] attackHeavyBehaviour;
	private ObjectRecycler attackHeavyBashPool;

	private NewTimedTrailRenderer trailRenderer;
	private MobTrollAnimator trollAnimator;

	protected override void Awake() {
		base.Awake();
		trailRenderer = GetComponentInChildren<NewTimedTrailRenderer>();
		trollAnimator = GetComponent<MobTrollAnimator>();

		attackLightPool = new ObjectRecycler();
		// Two pooled damage dealers are used for the light attack.
		attackLightPool.CreatePool(ObjectName.enemySkillHolder, "Troll-BashLight", damageDealer, 2);
		// The array is sized from the pool, so behaviour index i matches pool entry i.
		attackLightBehaviour = new DamageDealer[attackLightPool.all.Count];
		for (int i = 0; i < attackLightPool.all.Count; i++) {
			attackLightBehaviour[i] = attackLightPool.all[i].GetComponent<DamageDealer>();
			// Damage gains 10% per player level: 20 at level 3 gives 26. The radius is applied as
			// a uniform scale.
			attackLightBehaviour[i].Damage = attackLightDamage * (1f + PlayerStats.playerLevel * 0.1f);
			attackLightBehaviour[i].Force = attackLightForce;
			attackLightBehaviour[i].gameObject.transform.localScale = new Vector3(attackLightRadius, attackLightRadius, attackLightRadius);
		}

		attackHeavyPool = new ObjectRecycler();
		attackHeavyPool.CreatePool(ObjectName.enemySkillHolder, "Troll-BashHeavy", damageDealer, 2);
		attackHeavyBehaviour = new DamageDealer[attackHeavyPool.all.Count];
		for (int i = 0; i < attackHeavyPool.all.Count; i++) {
			attackHeavyBehaviour[i] = attackHeavyPool.all[i].GetComponent<DamageDealer>();
			attackHeavyBehaviour[i].Damage = attackHeavyDamage * (1f + PlayerStats.playerLevel * 0.1f);
			attackHeavyBehaviour[i].Force = attackHeavyForce;
			attackHeavyBehaviour[i].gameObject.transform.localScale = new Vector3(attackHeavyRadius, attackHeavyRadius, attackHeavyRadius);
		}
		attackHeavyBashPool = new ObjectRecycler();
		// This pool holds only the visual prefab for the heavy hit, separate from the damage
		// dealers.
		attackHeavyBashPool.CreatePool(ObjectName.enemySkillHolder, "Troll-BashHeavy-Effects", attackHeavyPrefab, 2);

		// Four swoosh sources, against two each for the light and heavy hit sounds.
		swooshEffectAS = AudioSourceExtension.AttachAudioSources(swooshEffectAS, swooshEffect, myTransform, 4, false);
		swooshEffectAS[0].gameObject.AddComponent<SFXListener>();
		attackLightEffectAS = AudioSourceExtension.AttachAudioSources(attackLightEffectAS, attackLightEffect, myTransform, 2, false);
		attackLightEffectAS[0].gameObject.AddComponent<SFXListener>();
		attackHeavyEffectAS = AudioSourceExtension.AttachAudioSources(attackHeavyEffectAS, attackHeavyEffect, myTransform, 2, false);
		attackHeavyEffectAS[0].gameObject.AddComponent<SFXListener>();
	}

	protected override void AttackTarget() {
		// With a cooldown of 8, one heavy attack is followed by light ones until 8 seconds of
		// frames have passed.
		if (attackHeavyCooldownTimer <= 0)
			AttackHeavy();
		else
			AttackLight();
	}

	void AttackHeavy() {
		// The cooldown restarts when the heavy attack begins, not when its damage lands.
		attackHeavyCooldownTimer = attackHeavyCooldown;
		StartCoroutine(trollAnimator.PlayAttackHeavy());
	}

	public void SpawnAttackHeavy() {
		attackHeavyBashPool.Spawn(placeholderBashPos.position, Quaternion.identity);
		// The troll's position is written to the behaviour at the pool's current index before
		// Spawn is called.
		attackHeavyBehaviour[attackHeavyPool.index].Position = myTransform.position;
		attackHeavyPool.Spawn(placeholderDamageFront.position, Quaternion.identity);
	}

	void AttackLight() {
		StartCoroutine(trollAnimator.PlayAttackLight());
	}

	public void SpawnAttackLight() {
		attackLightBehaviour[attackLightPool.index].Position = myTransform.position;
		attackLightPool.Spawn(placeholderDamageFront.position, Quaternion.identity);
	}

	void Update() {
		// Decreases by frame time and can end slightly below zero, which still counts as ready.
		if (attackHeavyCooldownTimer > 0)
			attackHeavyCooldownTimer -= Time.deltaTime;
	}

	public override void KillingBlow() {
		base.KillingBlow();
		GlobalStats.TrollKill();
	}
}
