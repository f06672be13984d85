/*
 * Baby dragon behaviour built on MobStateMachine. Awake builds three object pools: fireballs,
 * breath damage volumes and breath effects. It also presets every pooled instance with
 * level-scaled damage, force and size. When the base FixedUpdate calls AttackTarget and the
 * cooldown has expired, the dragon uses breath if the target is closer than minRange and a
 * fireball otherwise. MobBabyDragonAnimator handles the timing and calls back into the public
 * Spawn methods and audio properties.
 */
using UnityEngine;

public class MobBabyDragonStateMachine : MobStateMachine {
	
	public Transform placeholderDamageFront;
	public Transform placeholderSpellPos;
	public Transform placeholderWindPos;
	
	public GameObject damageDealer;
	
	// Nonc Linear Animation 
	public float minRange;

	// Skill #1
	public float attackCooldown;
	/// <summary>
	/// Counts down in Update. Attacks are allowed once it reaches zero or below.
	/// </summary>
	private float attackCooldownTimer;

	public float attackRangeDamage;
	public float attackRangeForce;
	public float attackRangeSpeed;
	public float attackRangeRange;

	public AudioClip clipAttackRange;

	public GameObject attackRangePrefab;
	private ObjectRecycler attackRangePool;
	private MobBabyDragonFireballBehaviour[] attackRangeBehaviour;
	private AudioSource[] attackRangeAudioSources;
	// Skill #2
	public float attackMeleeDamage;
	public float attackMeleeForce;
	public float attackMeleeRadius;
	
	public AudioClip clipAttackMelee;

	public GameObject attackMeleePrefab;
	private ObjectRecycler attackMeleePool;
	private DamageDealer[] attackMeleeBehaviour;

	private ObjectRecycler attackMeleeWindPool;
	private AudioSource[] attackMeleeAudioSources;
	
	private MobBabyDragonAnimator dragonAnimator;
	
	public AudioSource[] AttackRangeAudioSources { get{ return attackRangeAudioSources; } }
	public AudioSource[] AttackMeleeAudioSources { get{ return attackMeleeAudioSources; } }
	//-------------------------------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();
		
		dragonAnimator = GetComponent<MobBabyDragonAnimator>();	
		
		// Skill #1
		attackRangePool = new ObjectRecycler();
		// Three fireballs are pooled. attackRangeBehaviour is parallel to attackRangePool.all, so
		// a pool index picks the matching behaviour.
		attackRangePool.CreatePool(ObjectName.enemySkillHolder, "BabyDragon-Fireball", attackRangePrefab, 3);
		
		attackRangeBehaviour = new MobBabyDragonFireballBehaviour[attackRangePool.all.Count];
		for(int i = 0; i < attackRangePool.all.Count; i++)
		{
			attackRangeBehaviour[i] = attackRangePool.all[i].GetComponent<MobBabyDragonFireballBehaviour>();
			// Damage grows 10% per player level: base 20 at level 5 gives 20 × 1.5 = 30. The level
			// is read only here in Awake, so later level changes leave these pooled values as they
			// are.
			attackRangeBehaviour[i].damage = attackRangeDamage * (1f + PlayerStats.playerLevel * 0.1f);
			attackRangeBehaviour[i].force = attackRangeForce;
			attackRangeBehaviour[i].speed = attackRangeSpeed;
			attackRangeBehaviour[i].range = attackRangeRange;
		}
		
		attackRangeAudioSources = AudioSourceExtension.AttachAudioSources(attackRangeAudioSources, clipAttackRange, myTransform, 2, false);
		attackRangeAudioSources[0].gameObject.AddComponent<SFXListener>();

		
		// Skill #2
		attackMeleePool = new ObjectRecycler();
		attackMeleePool.CreatePool(ObjectName.enemySkillHolder, "BabyDragon-Breath", damageDealer, 2);
		
		attackMeleeBehaviour = new DamageDealer[attackMeleePool.all.Count];
		for(int i = 0; i < attackMeleePool.all.Count; i++)
		{
			attackMeleeBehaviour[i] = attackMeleePool.all[i].GetComponent<DamageDealer>();
			attackMeleeBehaviour[i].Damage = attackMeleeDamage * (1f + PlayerStats.playerLevel * 0.1f);
			attackMeleeBehaviour[i].Force = attackMeleeForce;
			// The damage volume is sized by uniform local scale, so attackMeleeRadius acts as a
			// scale factor on the prefab.
			attackMeleeBehaviour[i].gameObject.transform.localScale = new Vector3(attackMeleeRadius, attackMeleeRadius, attackMeleeRadius);
		}
		
		attackMeleeWindPool = new ObjectRecycler();
		attackMeleeWindPool.CreatePool(ObjectName.enemySkillHolder, "BabyDragon-Breath-Effects", attackMeleePrefab, 2);
		
		// Two sources for the breath sound, like the fireball's.
		attackMeleeAudioSources = AudioSourceExtension.AttachAudioSources(attackMeleeAudioSources, clipAttackMelee, myTransform, 2, false);
		attackMeleeAudioSources[0].gameObject.AddComponent<SFXListener>();

	}
	
	
	//-------------------------------------------------------------------------------
	protected override void AttackTarget()
	{
		// Both attacks share one cooldown. The base FixedUpdate calls this only when the dragon is
		// within actionRange, facing the target and not busy.
		if(attackCooldownTimer <= 0f)
		{
			// squareMagnitude was set by the base FixedUpdate in this same step. With minRange 3,
			// breath is chosen when the squared distance is under 9.
			if(squareMagnitude < minRange * minRange)
				AttackMelee();
			else
				AttackRange();
		}
	}
	
	//-------------------------------------------------------------------------------
	private void AttackMelee()
	{
		attackCooldownTimer = attackCooldown;
		StartCoroutine(dragonAnimator.PlayAttackMelee());
	}
	
	//-------------------------------------------------------------------------------
	public void SpawnAttackMeleeParticles()
	{
		attackMeleeWindPool.Spawn(placeholderWindPos.position, myTransform.rotation);
	}
	
	//-------------------------------------------------------------------------------
	public void SpawnAttackMelee()
	{
		// Spawned with identity rotation at the front placeholder, whereas the wind effect takes
		// the dragon's rotation.
		attackMeleePool.Spawn(placeholderDamageFront.position, Quaternion.identity);
	}
	
	//-------------------------------------------------------------------------------
	private void AttackRange()
	{
		attackCooldownTimer = attackCooldown;
		StartCoroutine(dragonAnimator.PlayAttackRange());
	}
	
	//-------------------------------------------------------------------------------
	public void SpawnAttackRange()
	{
		// Flattened to the horizontal plane so the fireball flies level. If the target stands
		// exactly above or below, the normalized vector is zero and the fireball's OnEnable does
		// not launch it.
		Vector3 direction = targetTransform.position - myTransform.position;
		direction.y = 0f;
		
		// Written to the entry at the pool's current index before Spawn, because the fireball
		// reads direction in its OnEnable.
		attackRangeBehaviour[attackRangePool.index].direction = direction.normalized;
		attackRangePool.Spawn(placeholderSpellPos.position, Quaternion.identity);
	}
	
	//-------------------------------------------------------------------------------
	void Update()
	{
		if(attackCooldownTimer > 0f)
			attackCooldownTimer -= Time.deltaTime;
	}

	//-------------------------------------------------------------------------------
	public override void KillingBlow()
	{
		base.KillingBlow();
		GlobalStats.BabyDragonKill();
	}
}
