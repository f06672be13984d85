using UnityEngine;

/// <summary>
/// Drives a zombie's melee attacks. AttackTarget picks a heavy attack when its cooldown has expired
/// and a light one otherwise, and each starts a MobZombieAnimator coroutine. That coroutine calls
/// SpawnAttackLight or SpawnAttackHeavy at the hit moment. Each attack has a pool of two damage
/// dealers, with damage scaled by player level. It can also have an optional bite-effect pool,
/// which exists only if its prefab is assigned. Update counts the heavy cooldown down, and
/// KillingBlow adds a zombie kill to the global stats.
/// </summary>
public class MobZombieStateMachine : MobStateMachine {
	public Transform placeholderDamageFront, placeholderBitePos;
	public GameObject damageDealer;
	public AudioClip swooshLightEffect;
	private AudioSource[] swooshLightEffectAS;
	public AudioClip swooshHeavyEffect;
	private AudioSource[] swooshHeavyEffectAS;
	public   AudioClip attackHitEffect;
	private AudioSource[] attackHitEffectAS;
	public AudioSource[] SwooshLightEffectAS {get {return swooshLightEffectAS;}}
	public AudioSource[] SwooshHeavyEffectAS {get {return swooshHeavyEffectAS;}}
	public AudioSource[] AttackHitEffectAS {get {return attackHitEffectAS;}}

	public float attackLightDamage, attackLightForce, attackLightRadius;
	public GameObject attackLightPrefab;
	private ObjectRecycler attackLightPool;
	private DamageDealer[] attackLightBehaviour;
	private ObjectRecycler attackLightBitePool;

	public float attackHeavyDamage, attackHeavyForce, attackHeavyRadius, attackHeavyCooldown;
	/// <summary>
	/// Zero at spawn, so the zombie opens with a heavy attack.
	/// </summary>
	private float attackHeavyCooldownTimer;
	public GameObject attackHeavyPrefab;
	private bool attackHeavyOnCooldown;
	private ObjectRecycler attackHeavyPool;
	private DamageDealer[] attackHeavyBehaviour;
	private ObjectRecycler attackHeavyBitePool;

	private MobZombieAnimator zombieAnimator;

	protected override void Awake() {
		base.Awake();
		zombieAnimator = GetComponent<MobZombieAnimator>();

		attackLightPool = new ObjectRecycler();
		// Two pooled damage dealers, with behaviours cached by the same index as the pool list.
		attackLightPool.CreatePool(ObjectName.enemySkillHolder, "Zombie-SlashLight", damageDealer, 2);
		attackLightBehaviour = new DamageDealer[attackLightPool.all.Count];
		for (int i = 0; i < attackLightPool.all.Count; i++) {
			attackLightBehaviour[i] = attackLightPool.all[i].GetComponent<DamageDealer>();
			// Damage gains 10% per player level: 30 at level 5 gives 45. The radius becomes a
			// uniform scale.
			attackLightBehaviour[i].Damage = attackLightDamage * (1f + PlayerStats.playerLevel * 0.1f);
			attackLightBehaviour[i].Force = attackLightForce;
			attackLightBehaviour[i].gameObject.transform.localScale = new Vector3(attackLightRadius, attackLightRadius, attackLightRadius);
		}
		// The pool is built only when a prefab is assigned. SpawnAttackLight checks the same field
		// before using it.
		if (attackLightPrefab != null) {
			attackLightBitePool = new ObjectRecycler();
			// Four light effect instances, against two for the heavy effect.
			attackLightBitePool.CreatePool(ObjectName.enemySkillHolder, "Zombie-SlashLight-Effects", attackLightPrefab, 4);
		}
		attackHeavyPool = new ObjectRecycler();
		attackHeavyPool.CreatePool(ObjectName.enemySkillHolder, "Zombie-SlashHeavy", damageDealer, 2);
		attackHeavyBehaviour = new DamageDealer[attackHeavyPool.all.Count];
		for (int i = 0; i < attackHeavyPool.all.Count; i++) {
			attackHeavyBehaviour[i] = attackHeavyPool.all[i].GetComponent<DamageDealer>();
			attackHeavyBehaviour[i].Damage = attackHeavyDamage * (1f + PlayerStats.playerLevel * 0.1f);
			attackHeavyBehaviour[i].Force = attackHeavyForce;
			attackHeavyBehaviour[i].gameObject.transform.localScale = new Vector3(attackHeavyRadius, attackHeavyRadius, attackHeavyRadius);
		}
		if (attackHeavyPrefab != null) {
			attackHeavyBitePool = new ObjectRecycler();
			attackHeavyBitePool.CreatePool(ObjectName.enemySkillHolder, "Zombie-SlashHeavy-Effects", attackHeavyPrefab, 2);
		}

		swooshLightEffectAS = AudioSourceExtension.AttachAudioSources(swooshLightEffectAS, swooshLightEffect, myTransform, 2, false);
		swooshLightEffectAS[0].gameObject.AddComponent<SFXListener>();
		swooshHeavyEffectAS = AudioSourceExtension.AttachAudioSources(swooshHeavyEffectAS, swooshHeavyEffect, myTransform, 2, false);
		swooshHeavyEffectAS[0].gameObject.AddComponent<SFXListener>();
		attackHitEffectAS = AudioSourceExtension.AttachAudioSources(attackHitEffectAS, attackHitEffect, myTransform, 2, false);
		attackHitEffectAS[0].gameObject.AddComponent<SFXListener>();
	}

	protected override void AttackTarget() {
		// Heavy is chosen on any attack once the timer is at or below zero. Light is used until
		// then.
		if (attackHeavyCooldownTimer <= 0)
			AttackHeavy();
		else
			AttackLight();
	}

	void AttackHeavy() {
		// The timer restarts when the heavy attack starts.
		attackHeavyCooldownTimer = attackHeavyCooldown;
		StartCoroutine(zombieAnimator.PlayAttackHeavy());
	}

	public void SpawnAttackHeavy() {
		if (attackHeavyPrefab != null)
			attackHeavyBitePool.Spawn(placeholderBitePos.position, Quaternion.Euler(90f, 0f, 0f));
		// The zombie's position is written to the behaviour at the pool's current index before
		// Spawn.
		attackHeavyBehaviour[attackHeavyPool.index].Position = myTransform.position;
		attackHeavyPool.Spawn(placeholderDamageFront.position, Quaternion.identity);
	}

	void AttackLight() {
		StartCoroutine(zombieAnimator.PlayAttackLight());
	}

	public void SpawnAttackLight() {
		if (attackLightPrefab != null)
			attackLightBitePool.Spawn(placeholderBitePos.position, Quaternion.Euler(90f, 0f, 0f));
		attackLightBehaviour[attackLightPool.index].Position = myTransform.position;
		attackLightPool.Spawn(placeholderDamageFront.position, Quaternion.identity);
	}

	void Update() {
		// Counts down by frame time and stops once at or below zero.
		if (attackHeavyCooldownTimer > 0)
			attackHeavyCooldownTimer -= Time.deltaTime;
	}

	public override void KillingBlow() {
		base.KillingBlow();
		GlobalStats.ZombieKill();
	}
}
