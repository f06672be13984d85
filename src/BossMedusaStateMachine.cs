/*
 * Medusa boss behaviour built on BossStateMachine. Awake builds pools for the tail, claw and spike
 * hit volumes, the spike effects, the summoned minions and their explosion effects, with damage
 * scaled by player level and every minion aimed at the boss. Each FixedUpdate either runs the base
 * chase, adding a spike attack when in range and off cooldown, or, after the summon timer fires,
 * walks to spawnWaypoint and starts a summon. Attacks start coroutines on BossMedusaAnimator, and
 * the public Spawn methods place hit volumes and minions. Minions reaching the boss call
 * TriggerExplosion, which hurts nearby players and heals the boss.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossMedusaStateMachine : BossStateMachine {
	private BossMedusaAnimator medusaAnimator;
	
	public Transform placeholderDamageFront;
	public Transform placeholderBashPos;
	
	/// <summary>
	/// Shared prefab for the tail, claw and spike hit volumes; each attack gets its own pool of it.
	/// </summary>
	public GameObject damageDealer;
	
	/* MELEE */
	public float attackCooldownMelee;
	/// <summary>
	/// Set by MeleeCooldown for attackCooldownMelee seconds; AttackTarget checks it.
	/// </summary>
	private bool attackMeleeOnCooldown = false;
	
	public NewTimedTrailRenderer[] attackTailTrailRenderers;
	public float attackTailDamage;
	public float attackTailForce;
	public float attackTailRadius;
	public AudioClip clipAttackTail;
	public AudioClip clipAttackTailSwoosh;
	private ObjectRecycler attackTailPool;
	private DamageDealer[] attackTailBehaviour;
	private AudioSource[] attackTailAS;
	private AudioSource[] attackTailSwooshAS;
	
	public NewTimedTrailRenderer[] attackClawTrailRenderers;
	public float attackClawDamage;
	public float attackClawForce;
	public float attackClawRadius;
	public AudioClip clipAttackClaw;
	public AudioClip clipAttackClawSwoosh;
	private ObjectRecycler attackClawPool;
	private DamageDealer[] attackClawBehaviour;
	private AudioSource[] attackClawAS;
	private AudioSource[] attackClawSwooshAS;
	
	/* SPIKES */
	public float attackSpikesCount;
	public float attackSpikesInterval;
	public float attackSpikesRange;
	public float attackCooldownSpikes;
	private bool attackSpikesOnCooldown = false;
	public float attackSpikesDamage;
	public float attackSpikesForce;
	public float attackSpikesRadius;
	public AudioClip clipAttackSpikes;
	public GameObject attackSpikesPrefab;
	private ObjectRecycler attackSpikesPool;
	private DamageDealer[] attackSpikesBehaviour;
	private AudioSource[] attackSpikesAS;
	private ObjectRecycler attackSpikesEffectsPool;
	
	/* SUMMON */
	public int maxSummons;
	public float timeBetweenSummons;
	public float timeBetweenEnemies;
	public float timeAfterSummons;
	/// <summary>
	/// Set by TimerForSummon and cleared by StartSummoning; while true, FixedUpdate skips the base
	/// chase and heads for spawnWaypoint.
	/// </summary>
	private bool readyToSummon = false;
	[HideInInspector] public bool summoning = false;
	/// <summary>
	/// Keeps a second TimerForSummon from starting while one is waiting.
	/// </summary>
	private bool timerRunning;
	
	public Transform spawnWaypoint;
	public Transform[] spawnPoints;
	public ParticleSystem[] spawnParticles;
	public NewTimedTrailRenderer[] spawnTrails;
	
	public GameObject spawnPrefab;
	private ObjectRecycler spawnPool;
	private BossMedusaMinionStateMachine[] spawnBehaviour;
	
	public float attackSpawnDamage;
	public float attackSpawnForce;
	public float attackSpawnRadius;
	public GameObject attackSpawnPrefab;
	private ObjectRecycler attackSpawnPool;
	private LayerMask layerPlayer;
	
	public AudioClip clipExplosion;
	private AudioSource[] clipExplosionAS;
	
	private HealthHandler myHealthHandler;
	[HideInInspector] public BossHealthHandler myBossHealthHandler;
	
	public AudioSource[] AttackTailAS{
		get{ return attackTailAS; }
	}
	
	public AudioSource[] AttackTailSwooshAS{
		get{ return attackTailSwooshAS; }
	}
	
	public AudioSource[] AttackClawAS{
		get{ return attackClawAS; }
	}
	
	public AudioSource[] AttackClawSwooshAS{
		get{ return attackClawSwooshAS; }
	}
	
	public AudioSource[] AttackSpikesAS{
		get{ return attackSpikesAS; }
	}
	
	protected override void Awake () {		
		base.Awake();
		
		// Unparented so the waypoint stays put in the world while the boss moves.
		spawnWaypoint.parent = null;
		
		medusaAnimator = GetComponent<BossMedusaAnimator>();
		// Bit mask for OverlapSphere: layer 9, for example, would give 1 << 9 = 512.
		layerPlayer = 1<<LayerMask.NameToLayer("Players");
		myHealthHandler = GetComponent<HealthHandler>();
		myBossHealthHandler = GetComponent<BossHealthHandler>();
		
		attackTailPool = new ObjectRecycler();
        attackTailPool.CreatePool(ObjectName.enemySkillHolder, "Boss-Medusa-Tail", damageDealer, 2);
		attackTailBehaviour = new DamageDealer[attackTailPool.all.Count];
		for(int i=0;i<attackTailPool.all.Count;i++){
			attackTailBehaviour[i] = attackTailPool.all[i].GetComponent<DamageDealer>();
			// Each player level adds 20% damage: 50 at level 5 becomes 50 × 2 = 100. The radius
			// sets a uniform scale.
			attackTailBehaviour[i].Damage = attackTailDamage * (1 + PlayerStats.playerLevel * 0.2f);
			attackTailBehaviour[i].Force = attackTailForce;
			attackTailBehaviour[i].gameObject.transform.localScale = new Vector3(attackTailRadius, attackTailRadius, attackTailRadius);
		}
		attackTailAS = AudioSourceExtension.AttachAudioSources(attackTailAS, clipAttackTail, myTransform, 2, false);
		attackTailAS[0].gameObject.AddComponent<SFXListener>();
		attackTailSwooshAS = AudioSourceExtension.AttachAudioSources(attackTailSwooshAS, clipAttackTailSwoosh, myTransform, 2, false);
		attackTailSwooshAS[0].gameObject.AddComponent<SFXListener>();
		for(int i=0;i<attackTailTrailRenderers.Length;i++){
			attackTailTrailRenderers[i].emit = false;
		}
		
		attackClawPool = new ObjectRecycler();
        attackClawPool.CreatePool(ObjectName.enemySkillHolder, "Boss-Medusa-Claw", damageDealer, 2);
		attackClawBehaviour = new DamageDealer[attackClawPool.all.Count];
		for(int i=0;i<attackClawPool.all.Count;i++){
			attackClawBehaviour[i] = attackClawPool.all[i].GetComponent<DamageDealer>();
			attackClawBehaviour[i].Damage = attackClawDamage * (1 + PlayerStats.playerLevel * 0.2f);
			attackClawBehaviour[i].Force = attackClawForce;
			attackClawBehaviour[i].gameObject.transform.localScale = new Vector3(attackClawRadius, attackClawRadius, attackClawRadius);
		}
		attackClawAS = AudioSourceExtension.AttachAudioSources(attackClawAS, clipAttackClaw, myTransform, 2, false);
		attackClawAS[0].gameObject.AddComponent<SFXListener>();
		attackClawSwooshAS = AudioSourceExtension.AttachAudioSources(attackClawSwooshAS, clipAttackClawSwoosh, myTransform, 2, false);
		attackClawSwooshAS[0].gameObject.AddComponent<SFXListener>();
		for(int i=0;i<attackClawTrailRenderers.Length;i++){
			attackClawTrailRenderers[i].emit = false;
		}
		
		attackSpikesPool = new ObjectRecycler();
        // Twenty spike hit volumes, matched by twenty spike effects below.
        attackSpikesPool.CreatePool(ObjectName.enemySkillHolder, "Boss-Medusa-Spikes", damageDealer, 20);
		attackSpikesBehaviour = new DamageDealer[attackSpikesPool.all.Count];
		for(int i=0;i<attackSpikesPool.all.Count;i++){
			attackSpikesBehaviour[i] = attackSpikesPool.all[i].GetComponent<DamageDealer>();
			attackSpikesBehaviour[i].Damage = attackSpikesDamage * (1 + PlayerStats.playerLevel * 0.2f);
			attackSpikesBehaviour[i].Force = attackSpikesForce;
			attackSpikesBehaviour[i].gameObject.transform.localScale = new Vector3(attackSpikesRadius, attackSpikesRadius, attackSpikesRadius);
		}
		attackSpikesEffectsPool = new ObjectRecycler();
        attackSpikesEffectsPool.CreatePool(ObjectName.enemySkillHolder, "Boss-Medusa-Spikes-Effects", attackSpikesPrefab, 20);
		attackSpikesAS = AudioSourceExtension.AttachAudioSources(attackSpikesAS, clipAttackSpikes, myTransform, 2, false);
		attackSpikesAS[0].gameObject.AddComponent<SFXListener>();
		
		spawnPool = new ObjectRecycler();
        // Six minions per summon: maxSummons 3 gives 18 pooled minions, each wired to the boss as
        // its target.
        spawnPool.CreatePool(ObjectName.unitHolder, "Boss-Medusa-Minions", spawnPrefab, maxSummons*6);
		spawnBehaviour = new BossMedusaMinionStateMachine[spawnPool.all.Count];
		for(int i=0;i<spawnPool.all.Count;i++){
			spawnBehaviour[i] = spawnPool.all[i].GetComponent<BossMedusaMinionStateMachine>();
			
			spawnBehaviour[i].BossSM = this;
			spawnBehaviour[i].TargetTransform = myTransform;
			spawnBehaviour[i].TargetHealthHandler = myHealthHandler;
		}
		for(int i=0;i<spawnParticles.Length;i++){
			spawnParticles[i].enableEmission = false;
		}
		for(int i=0;i<spawnTrails.Length;i++){
			spawnTrails[i].emit = false;
		}
		
		attackSpawnPool = new ObjectRecycler();
        attackSpawnPool.CreatePool(ObjectName.enemySkillHolder, "Boss-Medusa-Minions-Effects", attackSpawnPrefab, 6);
		// Scaled in place once here; TriggerExplosion uses the scaled value.
		attackSpawnDamage *= 1 + PlayerStats.playerLevel * 0.2f;

		clipExplosionAS = AudioSourceExtension.AttachAudioSources(clipExplosionAS, clipExplosion, myTransform, 6, false);
		clipExplosionAS[0].gameObject.AddComponent<SFXListener>();
	}
	
	protected override void FixedUpdate () {
		if(GlobalProgress.monstersAlive > 1){
			// A monster count above 1 keeps the last spawn particle system emitting.
			spawnParticles[spawnParticles.Length -1].enableEmission = true;
		}
		else{
			// Ends the summon early once only the boss is alive; FinishAttackSummon clears
			// summoning, so it starts once.
			if(summoning){
				StartCoroutine(medusaAnimator.FinishAttackSummon());	
			}
			if(spawnParticles[spawnParticles.Length -1].enableEmission)
				spawnParticles[spawnParticles.Length -1].enableEmission = false;		
		}
		
		if(!readyToSummon){
			base.FixedUpdate();			
			
			// The spike check uses squareMagnitude as it stands after the base step.
			if(!characterBusy && targetTransform != null && squareMagnitude < attackSpikesRange*attackSpikesRange && !attackSpikesOnCooldown){
				AttackSpikes();
			}			
		}
		else{
			
			if(!characterBusy){
				// Summon mode swaps the target to spawnWaypoint before measuring the distance to
				// it.
				if(targetTransform != spawnWaypoint){
					targetTransform = spawnWaypoint;
				}			
			
				distanceToTarget = spawnWaypoint.position - myTransform.position;
				squareMagnitude = distanceToTarget.sqrMagnitude;			
			
				// A squared distance of 20 is about 4.5 units; closer than that, the summon
				// starts.
				if(squareMagnitude > 20){									
					movementDirection = distanceToTarget;
					movementDirection.y = 0;
				 	movementDirection.Normalize();
				
					moving = true;
				}
				else{				
					StartSummoning();
				}
			}
			
			// Runs every step in summon mode, busy or not, with the current movementDirection.
			MoveCharacter();
		}
	}
	
	protected override IEnumerator StartFadeIn () {
		yield return StartCoroutine(base.StartFadeIn());
		// The first summon timer starts only after the base fade-in completes.
		StartCoroutine(TimerForSummon());
	}
	
	public IEnumerator TimerForSummon(){
		// Calls made while a wait is pending end at once; timerRunning clears only in
		// StartSummoning.
		if(!timerRunning){
			timerRunning = true;
			// Waits timeBetweenSummons seconds before the boss switches to summon mode.
			yield return new WaitForSeconds(timeBetweenSummons);
			readyToSummon = true;
		}
	}
	
	/// <summary>
	/// When maxSummons reaches 0 no more summons play, but the flags still reset and the summon
	/// point is dropped as target so the boss returns to normal behaviour.
	/// </summary>
	private void StartSummoning(){
		if(maxSummons > 0){
			StartCoroutine(medusaAnimator.PlayAttackSummon());
			maxSummons --;
		}		
		else{
			RemoveTarget();
		}
		
		// Clearing both lets the next TimerForSummon call start a fresh wait and returns
		// FixedUpdate to the base branch.
		timerRunning = false;
		readyToSummon = false;
	}
	
	public void SpawnEnemy(int index){
		// index must fall within spawnPoints.
		spawnPool.Spawn(spawnPoints[index].position, spawnPoints[index].rotation);		
	}
	
	public void TriggerExplosion(){
		AudioSourceExtension.PlayClip(clipExplosionAS);
		attackSpawnPool.Spawn(myTransform.position, Quaternion.identity);
		// Every Players-layer collider in range takes the scaled damage and an impulse pointing
		// away from the boss; each must carry a HealthHandler and a Rigidbody.
		Collider[] cols = Physics.OverlapSphere(myTransform.position, attackSpawnRadius, (int)layerPlayer);
		for(int i=0;i<cols.Length;i++){
			cols[i].gameObject.GetComponent<HealthHandler>().TakeDamage(attackSpawnDamage);
			cols[i].rigidbody.AddForce((cols[i].transform.position - myTransform.position).normalized * attackSpawnForce, ForceMode.Impulse);
		}
		
		// Each explosion heals 5% of max health: 80 for a max of 1600.
		myHealthHandler.RecoverHealth(myHealthHandler.MaxHealth * 0.05f);
	}
	
	protected override void AttackTarget () {		
		// While melee is on cooldown, the call does nothing.
		if(!attackMeleeOnCooldown){
			// Integer Random.Range excludes the top value, so it returns 0 or 1, an even split
			// between tail and claw.
			int random = Random.Range(0, 2);
			if(random == 0){
				AttackTail();
			}
			else{
				AttackClaw();		
			}		
		}
	}
	
	private void AttackSpikes(){
		StartCoroutine(medusaAnimator.PlayAttackSpikes());		
	}
	
	public void SpawnAttackSpikes(Vector3 positionToSpawn, int index){
		AudioSourceExtension.PlayClip(attackSpikesAS);
		
		// Random.Range(-index, index) gives -index to index - 1, so index 3 offsets each axis by
		// -1.5 to 1.0 in steps of 0.5, and index 0 gives no offset.
		positionToSpawn.x += Random.Range(-index, index)*0.5f;
		positionToSpawn.z += Random.Range(-index, index)*0.5f;
		
		// Position is written to the DamageDealer at the pool's current index before Spawn is
		// called.
		attackSpikesBehaviour[attackSpikesPool.index].Position = positionToSpawn;
		attackSpikesPool.Spawn(positionToSpawn, Quaternion.identity);
		attackSpikesEffectsPool.Spawn(positionToSpawn, Quaternion.identity);
	}
	
	public IEnumerator AttackSpikesCooldown(){
		// Public coroutine; the flag blocks AttackSpikes in FixedUpdate until attackCooldownSpikes
		// seconds pass.
		attackSpikesOnCooldown = true;		

 		yield return new WaitForSeconds(attackCooldownSpikes);
		
		attackSpikesOnCooldown = false;
	}
	
	private void AttackTail(){				
		StartCoroutine(medusaAnimator.PlayAttackTail());		
		// The melee cooldown starts with the animation, so it counts from the start of the attack.
		StartCoroutine(MeleeCooldown());
	}
	
	public void SpawnAttackTail(){		
		// The hit volume spawns at placeholderDamageFront but takes the boss's own position as
		// Position; the target is dropped after each hit.
		attackTailBehaviour[attackTailPool.index].Position = myTransform.position;
		attackTailPool.Spawn(placeholderDamageFront.position, Quaternion.identity);
		RemoveTarget();
	}
	
	private void AttackClaw(){
		StartCoroutine(medusaAnimator.PlayAttackClaw());		
		StartCoroutine(MeleeCooldown());
	}
	
	public void SpawnAttackClaw(){
		// Same pattern as SpawnAttackTail, using the claw pool.
		attackClawBehaviour[attackClawPool.index].Position = myTransform.position;
		attackClawPool.Spawn(placeholderDamageFront.position, Quaternion.identity);
		RemoveTarget();
	}
	
	private IEnumerator MeleeCooldown(){
		attackMeleeOnCooldown = true;
 		yield return new WaitForSeconds(attackCooldownMelee);
		attackMeleeOnCooldown = false;
	}
	
	public override void KillingBlow () {
		// Stops every spawn emitter and trail before the base death runs.
		for(int i=0;i<spawnParticles.Length;i++){
			spawnParticles[i].enableEmission = false;
		}
		for(int i=0;i<spawnTrails.Length;i++){
			spawnTrails[i].emit = false;
		}
		
		for(int i=0;i<attackClawTrailRenderers.Length;i++){
			attackClawTrailRenderers[i].emit = false;
		}
		
		for(int i=0;i<attackTailTrailRenderers.Length;i++){
			attackTailTrailRenderers[i].emit = false;
		}
		
		GlobalStats.BossMedusaKill();
		
		// Character 0, 1 or 2 also records a per-character kill; any other value records only the
		// general one.
		switch(PlayerStats.selectedCharacter){
			case 0:
			GlobalStats.BossMedusaDanteKill();
			break;
			
			case 1:
			GlobalStats.BossMedusaWyattKill();
			break;
			
			case 2:
			GlobalStats.BossMedusaLyleKill();
			break;
		}
		
		// The base KillingBlow runs last, after the stats are recorded.
		base.KillingBlow();
	}
}
