/*
 * Runs the bounty hunter boss's combat: four attacks, each with a projectile pool, audio sources
 * and a cooldown flag, all built in Awake. AttackTarget picks the attack in priority order: jump
 * when close, then hail, heavy and continuous. After attacksBeforeRunning attacks it sends the
 * boss to a random waypoint and then clears the target. Starting an attack sets its cooldown flag
 * and runs the matching animator coroutine, which calls the public Spawn methods back at timed
 * moments. The last spawn of an attack drops the target and starts the coroutine that clears the
 * flag after the cooldown.
 */
using UnityEngine;
using System.Collections;

public class BossBountyHunterStateMachine : BossStateMachine 
{
	private BossBountyHunterAnimator hunterAnimator;
	/// <summary>
	/// Only indices 0 and 1 are used. Hail and continuous receive the index from the animator,
	/// heavy alternates between them, and jump uses 0.
	/// </summary>
	public Transform[] placeholderSpellHands;
	
	public Transform placeholderBashPos;
	
	public GameObject damageDealer;	
	
	#region Bash
	public NewTimedTrailRenderer[] attackContinuousTrailRenderers;
	public int attackContinuousCount;
	[HideInInspector]
	public int attackCount;
	public float attackContinuousCooldown;
	/// <summary>
	/// Stays true from the start of the attack until its cooldown finishes, so the attack can't
	/// restart mid-sequence.
	/// </summary>
	bool attackContinuousOnCooldown = false;
	public float attackContinuousDamage;
	public float attackContinuousForce;
	public float attackContinuousSpeed;
	public float attackContinuousRange;
	
	public AudioClip clipAttackContinuous;
	public GameObject attackContinuousPrefab;
	private ObjectRecycler attackContinuousPool;
	/// <summary>
	/// Entry i holds the component of pool object i; SpawnAttackContinuous writes the entry at the
	/// pool's index just before Spawn.
	/// </summary>
	private BossBountyHunterNormalProjectile[] attackContinuousBehaviour;
	private AudioSource[] attackContinuousAudioSources;
	#endregion
	
	#region Spell sword
	
	public int attackHailCount;
	[HideInInspector]
	public int attackHailCounter;
	public float attackHailCooldown;
	bool attackHailOnCooldown;
	public float attackHailDamage;
	public float attackHailForce;
	public float attackHailSpeed;
	public float attackHailRange;
	public float attackHailRadius;
	
	public AudioClip clipAttackHail;
	public GameObject attackHailPrefab;
	public GameObject attackHailInitialPrefab;
	private ObjectRecycler attackHailInitialPool;
	private ObjectRecycler attackHailPool;
	private BossBountyHunterHailProjectile[] attackHailBehaviour;
	private AudioSource[] attackHailAudioSources;
	#endregion
	
	#region Dark Energy Strike
	public Transform[] attackHeavyArcPos;
	
	public float attackHeavyCooldown;
	bool attackHeavyOnCooldown = false;
	public float attackHeavyDamage;
	public float attackHeavyForce;
	public float attackHeavySpeed;
	public float attackHeavyRange;
	
	public AudioClip clipAttackHeavy;
	public AudioClip clipAttackHeavyLaunch;
	public GameObject attackHeavyPrefab;
	private ObjectRecycler attackHeavyPool;
	private BossBountyHunterHeavyProjectile[] attackHeavyBehaviour;
	private AudioSource[] attackHeavyAudioSources;
	private AudioSource[] attackHeavyLaunchAudioSources;
	#endregion
	
	#region Berserk
	public float attackJumpMinRange;

	public float attackJumpCooldown;
	bool attackJumpOnCooldown;
	public float attackJumpDamage;
	public float attackJumpForce;
	public float attackJumpSpeed;	
	public float attackJumpRadius;
	
	public AudioClip clipAttackJump;
	public GameObject attackJumpPrefab;
	private ObjectRecycler attackJumpPool;
	private BossBountyHunterJumpProjectile[] attackJumpBehaviour;
	private AudioSource[] attackJumpAudioSources;
	#endregion

	public Transform waypointHolder;
	public Transform[] waypoints;
	public int attacksBeforeRunning;
	/// <summary>
	/// Counts attacks since the last waypoint run; AttackTarget also pushes it one past the limit
	/// to mark a run in progress.
	/// </summary>
	private int attacksBeforeRunningCount;
	private float originalActionRange;
	private float minRangeFromTransform = 5f;
	/// <summary>
	/// Starts at -1 so the first draw accepts any waypoint.
	/// </summary>
	private int currentWaypoint = -1;

	public AudioSource[] AttackContinuousAudioSources {get{return attackContinuousAudioSources;}}
	public AudioSource[] AttackHailAudioSources {get{return attackHailAudioSources;}}
	public AudioSource[] AttackHeavyAudioSources {get{return attackHeavyAudioSources;}}
	public AudioSource[] AttackHeavyLaunchAudioSources {get{return attackHeavyLaunchAudioSources;}}
	public AudioSource[] AttackJumpAudioSources {get{return attackJumpAudioSources;}}
	
	#region Methods Unity Specific
	
	protected override void Awake() 
	{
		base.Awake();
		
		// Detaching the holder keeps the waypoints fixed in the world while the boss moves.
		waypointHolder.parent = null;
		// Saved so actionRange can be restored after a waypoint run shrinks it.
		originalActionRange = actionRange;
		hunterAnimator = GetComponent<BossBountyHunterAnimator>();

		#region Bash
		attackContinuousPool = new ObjectRecycler();
		attackContinuousPool.CreatePool(ObjectName.enemySkillHolder, "BossBountyHunter-Regular-Plane", attackContinuousPrefab, 20);
		attackContinuousBehaviour = new BossBountyHunterNormalProjectile[attackContinuousPool.all.Count];
		for (int i = 0; i < attackContinuousPool.all.Count; i++)
		{
			attackContinuousBehaviour[i] = attackContinuousPool.all[i].GetComponent<BossBountyHunterNormalProjectile>();
			// Damage is scaled once here by 1 + 0.2 per player level, so base damage 10 at level 5
			// becomes 10 × 2.0 = 20. Later level changes do not reach pooled projectiles.
			attackContinuousBehaviour[i].damage = attackContinuousDamage * (1f + PlayerStats.playerLevel * 0.2f);
			attackContinuousBehaviour[i].force = attackContinuousForce;
			attackContinuousBehaviour[i].speed = attackContinuousSpeed;
			attackContinuousBehaviour[i].range = attackContinuousRange;
		}
		attackContinuousAudioSources = AudioSourceExtension.AttachAudioSources(attackContinuousAudioSources, clipAttackContinuous, myTransform, 20, false);
		// An SFXListener is added only to the first source's GameObject.
		attackContinuousAudioSources[0].gameObject.AddComponent<SFXListener>();
		#endregion
		
		#region Spell sword
		attackHailInitialPool = new ObjectRecycler();
		// The launch projectiles get no settings here; only the falling hail pool below is
		// configured with damage, range and radius.
		attackHailInitialPool.CreatePool(ObjectName.enemySkillHolder, "BossBountyHunter-Hail-Initial-Projectile", attackHailInitialPrefab, 20);
		attackHailPool = new ObjectRecycler();
		attackHailPool.CreatePool(ObjectName.enemySkillHolder, "BossBountyHunter-Hail-Projectile", attackHailPrefab, 20);
		attackHailBehaviour = new BossBountyHunterHailProjectile[attackHailPool.all.Count];
		for (int i = 0; i < attackHailPool.all.Count; i++)
		{
			attackHailBehaviour[i] = attackHailPool.all[i].GetComponent<BossBountyHunterHailProjectile>();
			attackHailBehaviour[i].damage = attackHailDamage * (1f + PlayerStats.playerLevel * 0.2f);
			attackHailBehaviour[i].force = attackHailForce;
			attackHailBehaviour[i].speed = attackHailSpeed;
			attackHailBehaviour[i].range = attackHailRange;
			attackHailBehaviour[i].radius = attackHailRadius;
		}
		attackHailAudioSources = AudioSourceExtension.AttachAudioSources(attackHailAudioSources, clipAttackHail, myTransform, 20, false);
		attackHailAudioSources[0].gameObject.AddComponent<SFXListener>();
		#endregion
		
		#region Dark Energy Strike
		attackHeavyPool = new ObjectRecycler();
		attackHeavyPool.CreatePool(ObjectName.enemySkillHolder, "BossBountyHunter-Heavy-Plane", attackHeavyPrefab, 18);
		attackHeavyBehaviour = new BossBountyHunterHeavyProjectile[attackHeavyPool.all.Count];
		for (int i = 0; i < attackHeavyPool.all.Count; i++)
		{
			attackHeavyBehaviour[i] = attackHeavyPool.all[i].GetComponent<BossBountyHunterHeavyProjectile>();
			attackHeavyBehaviour[i].damage = attackHeavyDamage * (1f + PlayerStats.playerLevel * 0.2f);
			attackHeavyBehaviour[i].force = attackHeavyForce;
			attackHeavyBehaviour[i].speed = attackHeavySpeed;
			attackHeavyBehaviour[i].range = attackHeavyRange;
		}
		attackHeavyLaunchAudioSources = AudioSourceExtension.AttachAudioSources(attackHeavyLaunchAudioSources, clipAttackHeavyLaunch, myTransform, 2, false);
		attackHeavyLaunchAudioSources[0].gameObject.AddComponent<SFXListener>();
		attackHeavyAudioSources = AudioSourceExtension.AttachAudioSources(attackHeavyAudioSources, clipAttackHeavy, myTransform, 2, false);
		attackHeavyAudioSources[0].gameObject.AddComponent<SFXListener>();
		#endregion
		
		#region Berserk
		attackJumpPool = new ObjectRecycler();
		// Only two grenades are pooled, matching the single spawn per jump attack.
		attackJumpPool.CreatePool(ObjectName.enemySkillHolder, "BossBountyHunter-Jump-Grenade", attackJumpPrefab, 2);
		attackJumpBehaviour = new BossBountyHunterJumpProjectile[attackJumpPool.all.Count];
		for (int i = 0; i < attackJumpPool.all.Count; i++)
		{
			attackJumpBehaviour[i] = attackJumpPool.all[i].GetComponent<BossBountyHunterJumpProjectile>();
			attackJumpBehaviour[i].damage = attackJumpDamage * (1f + PlayerStats.playerLevel * 0.2f);
			attackJumpBehaviour[i].force = attackJumpForce;
			attackJumpBehaviour[i].speed = attackJumpSpeed;
			attackJumpBehaviour[i].radius = attackJumpRadius;
		}
		attackJumpAudioSources = AudioSourceExtension.AttachAudioSources(attackJumpAudioSources, clipAttackJump, myTransform, 2, false);
		attackJumpAudioSources[0].gameObject.AddComponent<SFXListener>();
		#endregion
	}
	#endregion
	
	#region Overrided base methods.
	
	protected override IEnumerator StartFadeIn()
	{
		yield return StartCoroutine(base.StartFadeIn());
		// Both cooldown coroutines set their flags immediately, so the first attack after the
		// fade-in is a jump if the target is close, otherwise a continuous attack.
		StartCoroutine(FinishAttackHailCooldown());
		StartCoroutine(FinishAttackHeavyCooldown());
	}

	protected override void AttackTarget() 
	{
		// With attacksBeforeRunning 3, three attacks bring the count to 3. The next call starts a
		// waypoint run and sets the count to 4, and the call after that restores range, drops the
		// target and resets the count to 0.
		if (attacksBeforeRunningCount == attacksBeforeRunning)
		{
			actionRange = minRangeFromTransform;
			int random = currentWaypoint;
			// Redraws until the index differs from the last waypoint, so consecutive runs go to
			// different waypoints; after the first run this needs at least two waypoints.
			while (random == currentWaypoint)
			{
				random = Random.Range(0, waypoints.Length);
			}
			targetTransform = waypoints[random];
			currentWaypoint = random;

			attacksBeforeRunningCount++;
			return;
		}
		
		if (attacksBeforeRunningCount >= attacksBeforeRunning)
		{
			actionRange = originalActionRange;
			RemoveTarget();
			attacksBeforeRunningCount = 0;
			return;
		}
		
		// Compares against the squared jump range, so a range of 6 gives 36, avoiding a square
		// root.
		if (!attackJumpOnCooldown && squareMagnitude < (attackJumpMinRange* attackJumpMinRange))
		{
			attacksBeforeRunningCount++;
			AttackJump();
			return;
		}
		
		if (!attackHailOnCooldown)
		{
			attacksBeforeRunningCount++;
			AttackHail();
			return;
		}
		if (!attackHeavyOnCooldown)
		{
			attacksBeforeRunningCount++;
			AttackHeavy();
			return;
		}
		// When every attack is on cooldown nothing starts and the count does not advance.
		if (!attackContinuousOnCooldown)
		{
			attacksBeforeRunningCount++;
			AttackContinuous();
		}
	}
	#endregion

	#region Berserk

	private void AttackJump()
	{
		// The flag is set now, but the cooldown timer only starts from SpawnAttackJump, so the
		// full cooldown runs after the grenade leaves.
		attackJumpOnCooldown = true;
		StartCoroutine(hunterAnimator.PlayAttackJump());
	}


	public void SpawnAttackJump()
	{
		attackJumpPool.Spawn(placeholderSpellHands[0].position, Quaternion.identity);	
		RemoveTarget();
		StartCoroutine(FinishAttackJumpCooldown());
	}
	
	IEnumerator FinishAttackJumpCooldown()
	{
		yield return new WaitForSeconds(attackJumpCooldown);
		attackJumpOnCooldown = false;
	}
	
	#endregion
	#region Spell sword

	private void AttackHail()
	{
		attackHailOnCooldown = true;
		StartCoroutine(hunterAnimator.PlayAttackHail());
	}


	public void SpawnAttackHail(int index)
	{
		// Incremented first so the check below includes this shot.
		attackHailCounter++;
		attackHailInitialPool.Spawn(placeholderSpellHands[index].position, Quaternion.identity);
		// Every shot also schedules one falling hail projectile two seconds later.
		StartCoroutine(SpawnAttackHailReal());
		if (attackHailCounter >= attackHailCount)
		{
			RemoveTarget();
			StartCoroutine(FinishAttackHailCooldown());
		}
	}
	
	IEnumerator SpawnAttackHailReal()
	{
		yield return new WaitForSeconds(2f);
		Vector3 tempPosition;
		// Picks a random point within ±attackHailRange on x and z around the boss's position at
		// that later time, 20 units up; the integer Random.Range gives a yaw from 0 to 359
		// degrees.
		tempPosition = myTransform.position + new Vector3(Random.Range(-attackHailRange, attackHailRange), 20f, Random.Range(-attackHailRange, attackHailRange));
		attackHailPool.Spawn(tempPosition, Quaternion.Euler(0f, Random.Range(0, 360), 0f));
	}
	
	IEnumerator FinishAttackHailCooldown()
	{
		// Setting the flag here lets StartFadeIn use this coroutine as an opening cooldown.
		attackHailOnCooldown = true;
		yield return new WaitForSeconds(attackHailCooldown);
		attackHailCounter = 0;
		attackHailOnCooldown = false;
	}
	#endregion

	#region Bash
	private void AttackContinuous()
	{
		attackContinuousOnCooldown = true;
		StartCoroutine(hunterAnimator.PlayAttackContinuous());
	}


	public void SpawnAttackContinuous(int index)
	{
		attackCount++;
		// Aims from the firing hand at the current target, so targetTransform must be set for
		// every shot.
		Vector3 direction = targetTransform.position - placeholderSpellHands[index].position;
		// The direction goes on the pooled behaviour before Spawn, so it applies to the projectile
		// about to be spawned.
		attackContinuousBehaviour[attackContinuousPool.index].direction = direction.normalized;
		attackContinuousPool.Spawn(placeholderSpellHands[index].position, Quaternion.LookRotation(targetTransform.position - placeholderSpellHands[index].position, Vector3.up));
		if (attackCount >= attackContinuousCount)
		{
			RemoveTarget();
			StartCoroutine(FinishAttackContinuousCooldown());
		}
	}
	
	IEnumerator FinishAttackContinuousCooldown()
	{
		yield return new WaitForSeconds(attackContinuousCooldown);
		attackCount = 0;
		attackContinuousOnCooldown = false;
	}
	#endregion

	#region Dark Energy Strike
	private void AttackHeavy()
	{
		attackHeavyOnCooldown = true;
		StartCoroutine(hunterAnimator.PlayAttackHeavy());
	}


	public void SpawnAttackHeavy()
	{
		int index = 0;
		// Spawns one projectile per arc position, alternating hands, so 3 positions fire from
		// hands 0, 1 and 0, each aimed at the current target and ending its arc at that position.
		for (int i = 0; i < attackHeavyArcPos.Length; i++)
		{
			attackHeavyBehaviour[attackHeavyPool.index].targetTransform = targetTransform;
			attackHeavyBehaviour[attackHeavyPool.index].endArcPos = attackHeavyArcPos[i].position;
			attackHeavyPool.Spawn(placeholderSpellHands[index].position, Quaternion.identity);
			index++;
			if (index > 1)
			{
				index = 0;
			}
		}
		
		// The target is dropped only after all projectiles have taken it.
		RemoveTarget();
		StartCoroutine(FinishAttackHeavyCooldown());
	}	
	IEnumerator FinishAttackHeavyCooldown()
	{
		attackHeavyOnCooldown = true;
		yield return new WaitForSeconds(attackHeavyCooldown);
		attackHeavyOnCooldown = false;
	}			
	#endregion
	public override void KillingBlow()
	{
		GlobalStats.BossBountyhunterKill();
		// Values 0 to 2 add a per-character kill stat on top of the global one; any other value
		// records only the global kill.
		switch (PlayerStats.selectedCharacter)
        {
            case 0:
                GlobalStats.BossBountyhunterDanteKill();
                break;
            case 1:
                GlobalStats.BossBountyhunterWyattKill();
                break;
            case 2:
                GlobalStats.BossBountyhunterLyleKill();
                break;
		}
		base.KillingBlow();
	}
}
