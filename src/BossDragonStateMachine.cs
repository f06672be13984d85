/*
 * Runs the dragon boss fight. Awake builds a pool for each attack, with damage scaled by player
 * level, plus the audio sources, minion pool and the single flying flamethrower. On the ground,
 * FixedUpdate starts a pending flight or a flamethrower attack when the target is close. Melee and
 * flamethrower attacks play through the animator, and the Spawn methods create their damage
 * objects. Once FlyUp runs, a flight chains climb, minions or a speed-up, flamethrower sweeps,
 * landing and a new flight timer. The characterBusy and flying flags keep ground attacks out
 * meanwhile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossDragonStateMachine : BossStateMachine {

	protected override void Awake(){
		base.Awake();

		// Detaching these holders keeps whatever sits under them from following the dragon as it
		// moves.
		spawnHolder.parent = null;
		flyingFlamethrowerHolder.parent = null;
		dragonAnimator = GetComponent<BossDragonAnimator>();

		// Flame Thrower Melee Attack Init
		attackFlamethrowerPool = new ObjectRecycler();
		attackFlamethrowerPool.CreatePool(
			ObjectName.enemySkillHolder,
			"BossDragon-Fireball",
			attackFlamethrowerPrefab,
			3
		);
		// The behaviour array is filled in the same order as the pool's objects, so a pool index
		// also selects the matching behaviour in SpawnAttackFlamethrower.
		attackFlamethrowerBehaviour = new BossDragonFlamethrowerBehaviour[attackFlamethrowerPool.all.Count];
		for(int i = 0 ; i < attackFlamethrowerPool.all.Count ; i++){
			attackFlamethrowerBehaviour[i] = attackFlamethrowerPool.all[i].GetComponent<BossDragonFlamethrowerBehaviour>();
			// Damage grows by 20% per player level: a base of 10 at level 5 gives 10 × (1 + 1) =
			// 20. Bite, stomp and the flying flamethrower use the same scaling.
			attackFlamethrowerBehaviour[i].damage		= attackFlamethrowerDamage * (1 + PlayerStats.playerLevel * 0.2f);
			attackFlamethrowerBehaviour[i].force		= attackFlamethrowerForce;
			attackFlamethrowerBehaviour[i].speed		= attackFlamethrowerSpeed;
			attackFlamethrowerBehaviour[i].range		= attackFlamethrowerRange;
		}

		attackFlamethrowerAudioSources = AudioSourceExtension.AttachAudioSources(attackFlamethrowerAudioSources, clipAttackFlamethrower, myTransform, 3, false);
		// Only the first source of each attached group gets an SFXListener; every sound group
		// below repeats this.
		attackFlamethrowerAudioSources[0].gameObject.AddComponent<SFXListener>();
		
		for( int i = 0 ; i < attackFlamethrowerPreparationParticles.Length ; i++ ){
			attackFlamethrowerPreparationParticles[i].enableEmission = false;
		}

		// Bite Melee Attack Init
		attackBitePool = new ObjectRecycler();
		attackBitePool.CreatePool(
			ObjectName.enemySkillHolder,
			"Boss-Dragon-Bite",
			damageDealer,
			2
		);
		attackBiteBehaviour = new DamageDealer[attackBitePool.all.Count];
		for( int i = 0 ; i < attackBitePool.all.Count ; i++ ){
			attackBiteBehaviour[i] = attackBitePool.all[i].GetComponent<DamageDealer>();
			attackBiteBehaviour[i].Damage = attackBiteDamage * (1 + PlayerStats.playerLevel * 0.2f);
			attackBiteBehaviour[i].Force = attackBiteForce;
			// The radius is applied as a uniform scale on the damage object.
			attackBiteBehaviour[i].gameObject.transform.localScale = new Vector3(attackBiteRadius, attackBiteRadius, attackBiteRadius);
		}

		attackBiteAS = AudioSourceExtension.AttachAudioSources(attackBiteAS, clipAttackBite, myTransform, 2, false);
		attackBiteAS[0].gameObject.AddComponent<SFXListener>();

		attackBiteSwooshAS = AudioSourceExtension.AttachAudioSources(attackBiteSwooshAS, clipAttackBiteSwoosh, myTransform, 2, false);
		attackBiteSwooshAS[0].gameObject.AddComponent<SFXListener>();

		// Stomp Melee Attack Init
		attackStompPool = new ObjectRecycler();
		attackStompPool.CreatePool(
			ObjectName.enemySkillHolder,
			"Boss-Dragon-Stomp",
			damageDealer,
			2
		);
		attackStompBehaviour = new DamageDealer[attackStompPool.all.Count];
		for( int i = 0 ; i < attackStompPool.all.Count ; i++ ){
			attackStompBehaviour[i] = attackStompPool.all[i].GetComponent<DamageDealer>();
			attackStompBehaviour[i].Damage = attackStompDamage * (1 + PlayerStats.playerLevel * 0.2f);
			attackStompBehaviour[i].Force = attackStompForce;
			attackStompBehaviour[i].gameObject.transform.localScale = new Vector3(attackStompRadius, attackStompRadius, attackStompRadius);
		}
		attackStompBashPool = new ObjectRecycler();
		attackStompBashPool.CreatePool(
			attackStompPrefab,
			2
		);
		attackStompAS = AudioSourceExtension.AttachAudioSources(attackStompAS, clipAttackStomp, myTransform, 2, false);
		attackStompAS[0].gameObject.AddComponent<SFXListener>();

		// Spawner Init
		minionsPool = new MultiObjectRecycler();
		// The pool is sized while timesSpawned still holds its starting value of 6, giving one
		// object per spawn point per wave; 4 spawn points give 24.
		minionsPool.CreatePool(ObjectName.unitHolder, "Minions", spawnPoints.Length * timesSpawned);
		for(int i = 0 ; i < (spawnPoints.Length * timesSpawned) ; i++){
			minionsPool.AddObject(minionPrefab);
		}

		// Flying Flamethrower Init
		clipFlyingFlamethrowerAS = AudioSourceExtension.AttachAudioSources(clipFlyingFlamethrowerAS, clipFlyingFlamethrower, myTransform, 3, true);
		clipFlyingFlamethrowerAS[0].gameObject.AddComponent<SFXListener>();

		// A single flying flamethrower is instantiated, not pooled; LaunchFlamethrower moves and
		// reuses it for every sweep.
		GameObject go = (GameObject)Instantiate(
			flyingFlamethrowerPrefab,
			Vector3.zero,
			Quaternion.identity
		);
		flyingFlamethrowerTransform = go.transform;
		flyingFlamethrowerBehaviour = flyingFlamethrowerTransform.GetComponentInChildren<BossDragonFlyingFlamethrowerBehaviour>();
		flyingFlamethrowerBehaviour.damage = flyingFlamethrowerDamage * (1 + PlayerStats.playerLevel * 0.2f);
		flyingFlamethrowerBehaviour.cooldown = flyingFlamethrowerCooldown;
		flyingFlamethrowerTransform.gameObject.SetActive(false);

		// Flight Init
		clipDragonRoarAS = AudioSourceExtension.AttachAudioSources(clipDragonRoarAS, clipDragonRoar, myTransform, 1, false);
		clipDragonRoarAS[0].gameObject.AddComponent<SFXListener>();

		clipDragonFlightAS = AudioSourceExtension.AttachAudioSources(clipDragonFlightAS, clipDragonFlight, myTransform, 1, true);
		clipDragonFlightAS[0].gameObject.AddComponent<SFXListener>();

		// Landing Init
		landingPrefabPool = new ObjectRecycler();
		landingPrefabPool.CreatePool(
			ObjectName.enemySkillHolder,
			"BossDragon-Landing",
			landingPrefab,
			2
		);

		clipLandingAS = AudioSourceExtension.AttachAudioSources(clipLandingAS, clipLanding, myTransform, 2, false);
		clipLandingAS[0].gameObject.AddComponent<SFXListener>();

		for(int i = 0 ; i < eyesParticles.Length ; i++){
			eyesParticles[i].enableEmission = false;
		}
	}

	protected override void FixedUpdate(){
		base.FixedUpdate();

		// Ground decisions are taken only after the fight has started and while the dragon is
		// alive, idle and not flying.
		if(readyToStart && !dead && !characterBusy && !flying){
			if(readyToFly){
				StartFlight();
			}

			// The target's distance value is compared with the squared range, so a range of 8
			// allows the attack below 64.
			if(targetTransform != null && squareMagnitude < attackFlamethrowerRange * attackFlamethrowerRange && !attackFlamethrowerOnCooldown){
				StartCoroutine(AttackFlamethrower());
			}
		}
	}

	protected override IEnumerator StartFadeIn(){
		for(int i = 0 ; i < eyesParticles.Length ; i++){
			eyesParticles[i].enableEmission = true;
		}
		// The eyes light before the base fade-in, and the first flight timer starts only after
		// that fade-in has finished.
		yield return StartCoroutine(base.StartFadeIn());
		StartCoroutine(FlightTimeController());
	}

	/// <summary>
	/// Each call arms one flight by setting readyToFly after timeBetweenFlights, which FixedUpdate
	/// then acts on. It starts after the fade-in and again at each touchdown.
	/// </summary>
	private IEnumerator FlightTimeController(){
		yield return new WaitForSeconds(timeBetweenFlights);
		readyToFly = true;
	}

	/// <summary>
	/// Gravity is turned off and the body made kinematic so physics stops moving it while FlyUp
	/// sets the position directly.
	/// </summary>
	private void StartFlight(){
		readyToFly = false;
		characterBusy = true;
		flying = true;
		myRigidbody.useGravity = false;
		myRigidbody.isKinematic = true;
		StartCoroutine(dragonAnimator.PlayFlight());
	}

	public IEnumerator FlyUp(){
		MakeUntargetable();
		Vector3 targetPos = myTransform.position;
		// The climb aims at 1.5 × flightHeight but ends at flightHeight. A Lerp of 0.006 per frame
		// only closes part of the gap each time, so aiming above the threshold lets the loop
		// finish. With flightHeight 10 the target is 15.
		targetPos.y = flightHeight * 1.5f;

		while(myTransform.position.y < flightHeight){
			// No climbing happens while paused, because the step is per frame rather than per
			// second.
			if(Time.timeScale != 0)
				myTransform.position = Vector3.Lerp(myTransform.position, targetPos, 0.006f);
			yield return new WaitForEndOfFrame();
		}
		// After the last summon the sweep runs ten times faster instead; timesSpawned then drops
		// below zero, so the speed-up is applied once.
		if(timesSpawned > 0)
			StartCoroutine(SpawnMinions());
		else if(timesSpawned-- == 0)
			flyingFlamethrowerSpeed *= 10;

		StartCoroutine(LaunchFlamethrower());
	}

	/// <summary>
	/// Layer 0 plus a RemoveTarget message to every active character drops the dragon as a target
	/// while airborne; StartLanding sets layer 23 again.
	/// </summary>
	public void MakeUntargetable(){
		gameObject.layer = 0;
		for(int i = 0 ; i < PlayerStats.activeCharacters.Count ; i++){
			PlayerStats.activeCharacters[i].SendMessage("RemoveTarget", SendMessageOptions.DontRequireReceiver);
		}
	}

	public IEnumerator SpawnMinions(){
		// The wave count drops as soon as the coroutine starts, before the first minion appears.
		timesSpawned--;
		for(int i = 0 ; i < spawnPoints.Length ; i++){
			// One minion appears per spawn point, a second apart.
			minionsPool.Spawn(spawnPoints[i].position, Quaternion.identity);
			yield return new WaitForSeconds(1);
		}
	}

	public IEnumerator LaunchFlamethrower(){
		yield return new WaitForSeconds(flyingFlamethrowerInitialCooldown);
		// Each sweep carries the single flamethrower object from one of three start points to its
		// paired end point.
		for(int i = 0 ; i < flyingFlamethrowerCount ; i++){
			// Once monstersAlive is 1 or less, the remaining sweeps are skipped and the dragon
			// lands straight away.
			if(GlobalProgress.monstersAlive > 1){
				AudioSourceExtension.PlayClip(clipFlyingFlamethrowerAS);
				int posIndex = Random.Range(0, 3); // 0, 1, 2
				flyingFlamethrowerTransform.position = flyingFlamethrowerPositions[posIndex].position;
				flyingFlamethrowerTransform.rotation = flyingFlamethrowerPositions[posIndex].rotation;
				flyingFlamethrowerTransform.gameObject.SetActive(true);

				// Start points sit at indices 0 to 2 and their end points at 3 to 5, so the array
				// needs at least six entries. Each frame moves flyingFlamethrowerSpeed units along
				// this unit vector.
				Vector3 increment = (flyingFlamethrowerPositions[posIndex + 3].position - flyingFlamethrowerTransform.position).normalized;
				// A sweep ends within √10, about 3.16 units, of its end point.
				while((flyingFlamethrowerPositions[posIndex + 3].position - flyingFlamethrowerTransform.position).sqrMagnitude > 10){
					flyingFlamethrowerTransform.position += increment * flyingFlamethrowerSpeed;
					// The sweep waits while paused, since its movement is not scaled by time.
					while(Time.timeScale == 0)
						yield return new WaitForEndOfFrame();
					yield return new WaitForEndOfFrame();
				}
				StartCoroutine(AudioSourceExtension.FadeOutClips(clipFlyingFlamethrowerAS));
				flyingFlamethrowerTransform.gameObject.SetActive(false);
			} else {
				break;
			}
		}
		// Landing follows whether every sweep ran or the loop broke off early.
		StartCoroutine(StartLanding());
	}

	private IEnumerator StartLanding(){
		// This undoes MakeUntargetable's layer change and hands the body back to gravity and
		// physics so it falls.
		gameObject.layer = 23;
		myRigidbody.useGravity = true;
		myRigidbody.isKinematic = false;
		dragonAnimator.PlayFalling();
		// The ground checker is polled each frame; the landing effect and sound come only at
		// contact.
		while(!groundChecker.grounded){
			yield return new WaitForEndOfFrame();
		}
		landingPrefabPool.Spawn(landingPosition.position, landingPosition.rotation);
		AudioSourceExtension.PlayClip(clipLandingAS);
		// The next flight timer starts at touchdown, but the dragon stays busy and flying until
		// the landing animation's callback clears both flags.
		StartCoroutine(FlightTimeController());
		StartCoroutine(dragonAnimator.PlayLanding(()=>{
			characterBusy = false;
			flying = false;
		}));
	}

	private IEnumerator AttackFlamethrower(){
		// The cooldown begins with the animation, while SpawnAttackFlamethrower launches the
		// fireball separately.
		attackFlamethrowerOnCooldown = true;
		StartCoroutine(dragonAnimator.PlayAttackFlamethrower());
		yield return new WaitForSeconds(attackFlamethrowerCooldown);
		attackFlamethrowerOnCooldown = false;
	}

	public void SpawnAttackFlamethrower(){
		// The aim is flattened to the horizontal plane. Direction is written to the behaviour at
		// the pool's current index before Spawn, because the fireball's OnEnable reads it to
		// launch.
		Vector3 dir = targetTransform.position - myTransform.position;
		dir.y = 0;
		attackFlamethrowerBehaviour[attackFlamethrowerPool.index].direction = dir.normalized;
		attackFlamethrowerPool.Spawn(placeholderSpellPos.position, Quaternion.identity);
		RemoveTarget();
	}

	protected override void AttackTarget(){
		// Bite and stomp are equally likely and share one melee cooldown; no melee starts while
		// flying.
		if(!flying && !attackMeleeOnCooldown){
			int rand = Random.Range(0, 2); //0,1
			if(rand == 0){
				AttackBite();
			} else {
				AttackStomp();
			}
		}
	}

	private void AttackBite(){
		StartCoroutine(dragonAnimator.PlayAttackBite());
		StartCoroutine(MeleeCooldown());
	}
	public void SpawnAttackBite(){
		// The bite's Position comes from the dragon's own position, not from the front placeholder
		// where the damage object appears.
		attackBiteBehaviour[attackBitePool.index].Position = myTransform.position;
		attackBitePool.Spawn(placeholderDamageFront.position, Quaternion.identity);
		RemoveTarget();
	}
	private void AttackStomp(){
		StartCoroutine(dragonAnimator.PlayAttackStomp());
		StartCoroutine(MeleeCooldown());
	}
	public void SpawnAttackStomp(){
		// A stomp spawns both the bash effect and the damage area, whose Position is set from the
		// dragon like the bite's.
		attackStompBashPool.Spawn(placeholderBashPos.position, Quaternion.identity);
		attackStompBehaviour[attackStompPool.index].Position = myTransform.position;
		attackStompPool.Spawn(placeholderDamageFront.position, Quaternion.identity);
		RemoveTarget();
	}
	private IEnumerator MeleeCooldown(){
		attackMeleeOnCooldown = true;
		yield return new WaitForSeconds(attackCooldownMelee);
		attackMeleeOnCooldown = false;
	}
	/// <summary>
	/// The eyes go dark, and the kill is counted overall and for the selected character before the
	/// base killing blow runs. A selected character outside 0 to 2 gets only the overall count.
	/// </summary>
	public override void KillingBlow(){
		for(int i = 0 ; i < eyesParticles.Length ; i++){
			eyesParticles[i].enableEmission = false;
		}
		GlobalStats.BossDragonKill();
		switch(PlayerStats.selectedCharacter){
			case 0: //Dante 
				GlobalStats.BossDragonDanteKill();
				break;
			case 1: //Wyatt 
				GlobalStats.BossDragonWyattKill();
				break;
			case 2: //Lyle 
				GlobalStats.BossDragonLyleKill();
				break;
		}
		base.KillingBlow();
	}

	private BossDragonAnimator dragonAnimator;

	public Transform placeholderSpellPos;
	public Transform placeholderDamageFront;
	public Transform placeholderBashPos;
	public GameObject damageDealer;
	private int nextAttackIndex;

	public ParticleSystem[] eyesParticles;

	//Flame Thrower Init
	public float							attackFlamethrowerCooldown;
	/// <summary>
	/// Set by AttackFlamethrower and read by FixedUpdate, so no new flamethrower attack starts
	/// until attackFlamethrowerCooldown has passed.
	/// </summary>
	private bool							attackFlamethrowerOnCooldown		= false;
	public float							attackFlamethrowerDamage;
	public float							attackFlamethrowerForce;
	public float							attackFlamethrowerSpeed;
	public float							attackFlamethrowerRange;
	public AudioClip						clipAttackFlamethrower;
	public GameObject						attackFlamethrowerPrefab;
	public ParticleSystem[]					attackFlamethrowerPreparationParticles;
	private ObjectRecycler					attackFlamethrowerPool;
	private BossDragonFlamethrowerBehaviour[] attackFlamethrowerBehaviour;
	private AudioSource[]					attackFlamethrowerAudioSources;
	public AudioSource[] AttackFlamethrowerAudioSources { get {
			return attackFlamethrowerAudioSources;
		} }

	//Melee Attack Init
	public float							attackCooldownMelee;
	/// <summary>
	/// Shared by bite and stomp through MeleeCooldown.
	/// </summary>
	private bool							attackMeleeOnCooldown				= false;
	// Bite
	public float							attackBiteDamage;
	public float							attackBiteForce;
	public float							attackBiteRadius;
	public AudioClip						clipAttackBite;
	public AudioClip						clipAttackBiteSwoosh;
	private ObjectRecycler					attackBitePool;
	private DamageDealer[]					attackBiteBehaviour;
	private AudioSource[]					attackBiteAS;
	public AudioSource[] AttackBiteAS { get {
			return attackBiteAS;
		} }
	private AudioSource[]					attackBiteSwooshAS;
	public AudioSource[] AttackBiteSwooshAS { get {
			return attackBiteSwooshAS;
		} }
	// Stomp
	public float							attackStompDamage;
	public float							attackStompForce;
	public float							attackStompRadius;
	public AudioClip						clipAttackStomp;
	public GameObject						attackStompPrefab;
	private ObjectRecycler					attackStompPool;
	private DamageDealer[]					attackStompBehaviour;
	private ObjectRecycler					attackStompBashPool;
	private AudioSource[]					attackStompAS;
	public AudioSource[] AttackStompAS { get {
			return attackStompAS;
		} }

	//Flying Flamethrower Init
	public AudioClip						clipFlyingFlamethrower;
	private AudioSource[]					clipFlyingFlamethrowerAS;
	public AudioSource[] ClipFlyingFlamethrowerAS { get {
			return clipFlyingFlamethrowerAS;
		} }
	public GameObject						flyingFlamethrowerPrefab;
	private Transform						flyingFlamethrowerTransform;
	public float							flyingFlamethrowerDamage;
	public float							flyingFlamethrowerCooldown;
	/// <summary>
	/// Units moved per frame during a sweep; multiplied by 10 once, on the flight after the last
	/// minion wave.
	/// </summary>
	public float							flyingFlamethrowerSpeed;
	public int								flyingFlamethrowerCount;
	public float							flyingFlamethrowerInitialCooldown;
	public Transform						flyingFlamethrowerHolder;
	public Transform[]						flyingFlamethrowerPositions;
	private BossDragonFlyingFlamethrowerBehaviour flyingFlamethrowerBehaviour;

	//Flight Init
	public AudioClip						clipDragonRoar;
	private AudioSource[]					clipDragonRoarAS;
	public AudioSource[] ClipDragonRoarAS { get {
			return clipDragonRoarAS;
		} }
	public AudioClip						clipDragonFlight;
	private AudioSource[]					clipDragonFlightAS;
	public AudioSource[] ClipDragonFlightAS { get {
			return clipDragonFlightAS;
		} }

	public float							timeBetweenFlights;
	/// <summary>
	/// Set by FlightTimeController and cleared by StartFlight.
	/// </summary>
	private bool							readyToFly							= false;
	/// <summary>
	/// True from StartFlight until the landing callback; it blocks FixedUpdate's ground decisions
	/// and melee attacks.
	/// </summary>
	private bool							flying								= false;
	public float							flightHeight;

	//Landing Init
	public AudioClip						clipLanding;
	public GameObject						landingPrefab;
	public Transform						landingPosition;
	private ObjectRecycler					landingPrefabPool;
	private AudioSource[]					clipLandingAS;
	public AudioSource[] ClipLandingAS { get {
			return clipLandingAS;
		} }

	//Spawn Damage Area Init
	public GameObject						minionPrefab;
	/// <summary>
	/// Number of summon waves left; each wave spawns one minion per spawn point. Below zero
	/// once the flight after the last wave has sped up the sweep.
	/// </summary>
	private int								timesSpawned						= 6;
	public Transform						spawnHolder;
	public Transform[]						spawnPoints;
	private MultiObjectRecycler				minionsPool;
}
