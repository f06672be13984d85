/*
 * Picks and fires the plant's attacks by distance. Awake fills four object pools, one each for
 * spit, melee hits, melee effects and whirlwind spit, and sets each pooled object's damage, force,
 * speed and range once. AttackTarget chooses melee, spit or whirlwind, and the animator's
 * coroutines call the Spawn methods at the hit frame. Each Spawn writes to the pooled behaviour at
 * the pool's current index and then spawns from that pool, so the behaviour arrays are built in
 * the same order as pool.all. The shared cooldown is set when melee or spit is chosen and again in
 * each damage-spawning method.
 */
using UnityEngine;
public class MobPlantStateMachine : MobStateMachine
{
    //GameObject that will be the start pos of the attack
    public Transform placeholderDamageFront;
    public Transform placeholderSpellPos;
    public Transform placeholderSpellFrontPos;

    public Transform placeholderParticleMeleePos;

    public GameObject damageDealer;

    public float meleeRange;

    public float attackCooldown;
    private float attackCooldownTimer;

    public AudioClip attackRangedClip;
    private AudioSource[] attackRangedClipAS;

    public AudioClip attackMeleeClip;
    private AudioSource[] attackMeleeClipAS;

    //Attack range stuffs

    public float attackRangeDamage;
    public float attackRangeForce;
    public float attackRangeSpeed;
    public float attackRangeRange;

    public GameObject attackRangePrefab;
    private ObjectRecycler attackRangePool;
    private MobPlantProjectileBehaviour[] attackRangeBehaviour;
    //Attack Melee Stuffs

    public float attackMeleeDamage;
    public float attackMeleeForce;
    public float attackMeleeRadius;

    public GameObject attackMeleePrefab;
    private ObjectRecycler attackMeleePool;
    private DamageDealer[] attackMeleeBehaviour;
    
    private ObjectRecycler attackMeleeParticlePool;


    //Attack Whirlwind Stuffs

    public float attackWhirlwindDamage;
    public float attackWhirlwindForce;
    public float attackWhirlwindSpeed;
    public float attackWhirlwindRange;
	public float attackWhirlwindTicks;
	public float attackWhirlwindRadius;

    public GameObject attackWhirlwindPrefab;

    public AudioClip attackWhidlwindClip;
    private AudioSource[] attackWhidlwindClipAS;

    private ObjectRecycler attackWhirlwindPool;
    private MobPlantProjectileBehaviour[] attackWhirlwindBehaviour;

    public AudioSource[] AttackRangedClipAS {
        get { return attackRangedClipAS; }
    }
    public AudioSource[] AttackMeleeClipAS
    {
        get { return attackMeleeClipAS; }
    }

    public AudioSource[] AttackWhidlwindClipAS
    {
        get { return attackWhidlwindClipAS; }
    }
    //Own Components
    private MobPlantAnimator plantAnimator;
	
    protected override void Awake()
    {
        //awake from base
        base.Awake();

        //get its own component
        plantAnimator = GetComponent<MobPlantAnimator>();

        //initiate attack stuffs
        // Attack Range
        attackRangePool = new ObjectRecycler();
        attackRangePool.CreatePool(ObjectName.enemySkillHolder,"Plant-Spit",attackRangePrefab,3);
		// Sized from the pool's actual count rather than the requested 3, so index i here pairs
		// with pool.all[i].
		attackRangeBehaviour = new MobPlantProjectileBehaviour[attackRangePool.all.Count];

		for (int i =0;i<attackRangePool.all.Count;i++)
		{
			//set necessary data
			attackRangeBehaviour[i] = attackRangePool.all[i].GetComponent<MobPlantProjectileBehaviour>();
			// Damage grows ten percent per player level and is fixed at Awake: 10 at level 3 gives
			// 13.
			attackRangeBehaviour[i].damage = attackRangeDamage*(1f+PlayerStats.playerLevel*0.1f);
			attackRangeBehaviour[i].force = attackRangeForce;
			attackRangeBehaviour[i].speed = attackRangeSpeed;
			attackRangeBehaviour[i].range = attackRangeRange;
		}

        // Attack Melee
        attackMeleePool = new ObjectRecycler();
        attackMeleePool.CreatePool(ObjectName.enemySkillHolder,"Plant-Bash", damageDealer, 2);
		attackMeleeBehaviour = new DamageDealer[attackMeleePool.all.Count];
		
		for (int i =0;i<attackMeleePool.all.Count;i++)
		{
			//set necessary data
			attackMeleeBehaviour[i] = attackMeleePool.all[i].GetComponent<DamageDealer>();
			attackMeleeBehaviour[i].Damage = attackMeleeDamage*(1f+PlayerStats.playerLevel*0.1f);
			attackMeleeBehaviour[i].Force = attackMeleeForce;
			// Sets the local scale to attackMeleeRadius on every axis, e.g. radius 2 gives (2, 2,
			// 2).
			attackMeleeBehaviour[i].gameObject.transform.localScale = new Vector3(attackMeleeRadius,attackMeleeRadius,attackMeleeRadius);
		}		
		
		//setup visual effect pooling
		attackMeleeParticlePool = new ObjectRecycler();
		attackMeleeParticlePool.CreatePool(ObjectName.enemySkillHolder,"Plant-Bash-Effects", attackMeleePrefab,2);
		
		// Attack whirlwind
        attackWhirlwindPool = new ObjectRecycler();
        // A single whirlwind draws attackWhirlwindTicks projectiles from this pool of 30 in one
        // call.
        attackWhirlwindPool.CreatePool(ObjectName.enemySkillHolder,"Plant-Spit-Whirlwind",attackWhirlwindPrefab, 30);

		attackWhirlwindBehaviour = new MobPlantProjectileBehaviour[attackWhirlwindPool.all.Count];
		for (int i =0;i<attackWhirlwindPool.all.Count;i++)
		{
			//set necessary data
			attackWhirlwindBehaviour[i] = attackWhirlwindPool.all[i].GetComponent<MobPlantProjectileBehaviour>();
			attackWhirlwindBehaviour[i].damage = attackWhirlwindDamage*(1f+PlayerStats.playerLevel*0.1f);
			attackWhirlwindBehaviour[i].force = attackWhirlwindForce;
			attackWhirlwindBehaviour[i].speed = attackWhirlwindSpeed;
			attackWhirlwindBehaviour[i].range = attackWhirlwindRange;
		}

        attackRangedClipAS = attackRangedClipAS.AttachAudioSources(attackRangedClip,myTransform,20);
        attackRangedClipAS[0].gameObject.AddComponent<SFXListener>();
        attackMeleeClipAS = attackMeleeClipAS.AttachAudioSources(attackMeleeClip, myTransform);
        attackMeleeClipAS[0].gameObject.AddComponent<SFXListener>();

        attackWhidlwindClipAS = attackWhidlwindClipAS.AttachAudioSources(attackWhidlwindClip, myTransform);
        attackWhidlwindClipAS[0].gameObject.AddComponent<SFXListener>();

    }
    protected override void AttackTarget()
    {
        // Attacks are gated on cooldown and then chosen by the base class's squared distance. With
        // meleeRange 3 and attackRangeRange 12, a value of 4 picks melee, 50 picks spit and 200
        // picks whirlwind. A distance exactly equal to a limit falls through to the next attack.
        if(attackCooldownTimer <= 0)
        {
            //whichever choen attack, check distance
            //If too close play attack melee
            if(squareMagnitude < meleeRange * meleeRange)
            {
                AttackMelee();
            }
            //if middle range attack range spit
            else if(squareMagnitude < attackRangeRange * attackRangeRange)
            {
                AttackRange();
            }
            //otherwise attack whirlwind
            else
            {
                AttackWhirlwind();
            }
        }
    }

    private void AttackMelee()
    {
        attackCooldownTimer = attackCooldown;
        StartCoroutine(plantAnimator.PlayAttackMelee());
    }
    
    public void SpawnAttackMeleeParticles()
    {
        attackMeleeParticlePool.Spawn(placeholderParticleMeleePos.position,myTransform.rotation);
    }
    public void SpawnAttackMelee()
    {
        // Resetting the cooldown at the hit frame makes the wait count from the hit rather than
        // from the wind-up.
        attackCooldownTimer = attackCooldown;

        attackMeleeBehaviour[attackMeleePool.index].Position = myTransform.position;
        attackMeleePool.Spawn(placeholderDamageFront.position, Quaternion.identity);
    }
    private void AttackRange()
    {
        attackCooldownTimer = attackCooldown;
        StartCoroutine(plantAnimator.PlayAttackRange());
    }
    public void SpawnAttackRange()
    {
        attackCooldownTimer = attackCooldown;
        // Spawn object
        Vector3 dir = targetTransform.position - myTransform.position;
        // Flattening to the ground plane keeps the spit horizontal. A target straight above gives
        // a zero vector, whose normalized form is zero, and the projectile's OnEnable then adds no
        // force.
        dir.y = 0;
        attackRangeBehaviour[attackRangePool.index].direction = dir.normalized;
        attackRangePool.Spawn(placeholderSpellPos.position,Quaternion.identity);
    }
    /// <summary>
    /// Unlike the other attacks, choosing the whirlwind does not set the cooldown; it is set only
    /// when SpawnAttackWhirlwind runs.
    /// </summary>
    public void AttackWhirlwind()
    {
        StartCoroutine(plantAnimator.PlayAttackWhirlwind());
    }

    public void SpawnAttackWhirlwind()
    {
		attackCooldownTimer = attackCooldown;
		
		//1 left -1 right
		int index =1;
		//2 per tick;
		float totalAngle =0;
		// Shots fan out alternately: with 5 ticks and a radius of 15, the angles are 0, -15, 15,
		// -30 and 30 degrees around the up axis. The loop compares against a float, so 2.5 ticks
		// fires 3 shots.
		for(int i=0;i<attackWhirlwindTicks;i++)
		{
			// The base direction runs from the spell origin to its front placeholder and is
			// flattened, so the fan is centred on that direction.
			Vector3 dir =placeholderSpellFrontPos.position - placeholderSpellPos.position;
			dir.y = 0;
			dir = Quaternion.AngleAxis(totalAngle * index, Vector3.up) * dir;
			// Spawn object
			attackWhirlwindBehaviour[attackWhirlwindPool.index].direction = dir.normalized;
			attackWhirlwindPool.Spawn(placeholderSpellPos.position,Quaternion.identity);
			
			index= -index;
			if(index==-1)
			{
				totalAngle += attackWhirlwindRadius;
			}
		}
    }
    private void Update()
    {
        // Attack cooldown
        if(attackCooldownTimer > 0)
        {
            // Unlike the mage, the cooldown runs every frame, including during an attack's
            // wind-up.
            attackCooldownTimer -= Time.deltaTime;
        }
    }
    public override void TookHit(bool stagger)
    {
        base.TookHit (stagger);
        // Every hit, staggering or not, fades all attack clips, while the spawn coroutines keep
        // running.
        plantAnimator.ForceFinishAnimations();
    }
    public override void KillingBlow ()
    {
        base.KillingBlow ();
        GlobalStats.PlantKill();
    }
}
