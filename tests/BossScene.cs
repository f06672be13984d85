using System;
using UnityEngine;
using Xunit;

// A boss level scene as the engine would load it: the level's common parts, the boss (kept
// inactive in the scene until the starter wakes it) and StarterBossLevel, which spawns the chosen
// hero and the two others as allies. The boss prefabs' projectiles and minions are built as the
// level's assets.
public abstract class BossTest : LevelTest
{
	protected GameObject boss;

	protected const int BossLayer = 23;

	// The boss stands at distance in front of the hero, facing the heroes.
	protected void LoadBossLevel(int hero, string levelName, float distance, Action<GameObject> buildBoss)
	{
		LoadScene(hero, levelName);
		boss = new GameObject("Boss");
		boss.SetActive(false);
		boss.transform.position = new Vector3(0, 1, distance);
		boss.transform.rotation = Quaternion.Euler(0, 180, 0);
		buildBoss(boss);
		Build("Starter", go => {
			StarterBossLevel bossStarter = go.AddComponent<StarterBossLevel>();
			bossStarter.bossGameObject = boss;
			bossStarter.dantePlayer = HeroPrefab(0);
			bossStarter.wyattPlayer = HeroPrefab(1);
			bossStarter.lylePlayer = HeroPrefab(2);
			bossStarter.danteNPC = AllyPrefab(0);
			bossStarter.wyattNPC = AllyPrefab(1);
			bossStarter.lyleNPC = AllyPrefab(2);
			bossStarter.playerSpawn = Point(go, "PlayerSpawn", new Vector3(0, 1, 0));
			bossStarter.minionSpawn = new Transform[] { Point(go, "AllySpawn0", new Vector3(-3, 1, -2)), Point(go, "AllySpawn1", new Vector3(3, 1, -2)) };
		});
		PlayerLoop.Frame(0.01f);
	}

	// What the engine does when the boss's appear animation reaches its events.
	protected void FadeInBoss()
	{
		boss.SendMessage("PreFadeIn");
		boss.SendMessage("StartFadeIn");
	}

	// Runs frames until the condition holds, for at most the given time. The stand-in has no
	// gravity: here the boss, once it falls with gravity on, lands on the ground as in the engine.
	protected void RunUntil(Func<bool> condition, float seconds)
	{
		Rigidbody body = boss.rigidbody;
		for (float t = 0; t < seconds - 1e-5f && !condition(); t += 1f / 30f) {
			PlayerLoop.Frame(1f / 30f);
			if (body.useGravity && !body.isKinematic && boss.transform.position.y > 1)
				boss.transform.position = new Vector3(boss.transform.position.x, 1, boss.transform.position.z);
		}
	}

	protected static float HeroesHealth()
	{
		float sum = 0;
		foreach (HealthHandler h in PlayerStats.activeHealthHandlers)
			sum += h.Health;
		return sum;
	}

	// How many times a set of sound sources has played.
	protected static int Played(AudioSource[] sources)
	{
		int n = 0;
		foreach (AudioSource a in sources)
			n += a.timesPlayed;
		return n;
	}

	// Two killing blows: the boss dies once, counts its kill for itself and the hero, pays its
	// gold and XP, and the level is won two seconds later.
	protected void KillBossAndWin(Func<int> bossKills, Func<int> heroBossKills)
	{
		int alive = GlobalProgress.monstersAlive;
		HealthHandler health = boss.GetComponent<HealthHandler>();
		health.TakeDamage(1e6f, true, 0);
		health.TakeDamage(1e6f, true, 0);
		Assert.Equal(1, bossKills());
		Assert.Equal(1, heroBossKills());
		Assert.Equal(alive - 1, GlobalProgress.monstersAlive);
		Assert.Equal(100, GlobalProgress.goldToReceive);
		Assert.Equal(50, GlobalProgress.xpToReceive);
		Run(1.9f);
		Assert.False(GlobalProgress.levelFinished);
		Run(0.2f);
		Assert.True(GlobalProgress.levelFinished);
		Assert.True(GlobalStats.lastLevelWon);
	}

	// The parts every boss has: a body on the Boss layer, slows, an enemy finder, the renderers it
	// fades between, health with a bar, and an animator with its model.
	protected static T BossParts<T, A>(GameObject go, float health) where T : BossStateMachine where A : BossAnimator
	{
		Body(go, BossLayer);
		go.AddComponent<BossStatusHandler>();
		Part(go, "EnemyFinder", Vector3.zero).gameObject.AddComponent<BossEnemyFinder>();
		T sm = go.AddComponent<T>();
		sm.movementSpeed = 4;
		sm.goldValue = 100;
		sm.experienceValue = 50;
		sm.dissolvingRenderer = Child<Renderer>(go, "Dissolving").gameObject;
		Wire(go.AddComponent<A>());
		BossHealthHandler h = go.AddComponent<BossHealthHandler>();
		h.bossHealth = health;
		Wire(h);
		return sm;
	}

	// A volume that hurts the heroes in its radius as it wakes (bites, claws, spikes).
	protected static GameObject Hit(string name)
	{
		return Prefab(name, p => { p.layer = BossLayer; p.AddComponent<DamageDealer>(); });
	}

	// An effect that only shows (stomp, landing, explosion).
	protected static GameObject Effect(string name) { return Prefab(name, p => { }); }

	protected static Transform[] Points(GameObject parent, string name, params Vector3[] positions)
	{
		Transform[] points = new Transform[positions.Length];
		for (int i = 0; i < positions.Length; i++)
			points[i] = Point(parent, name + i, positions[i]);
		return points;
	}

	protected static void BuildDragon(GameObject go)
	{
		BossDragonStateMachine dragon = BossParts<BossDragonStateMachine, BossDragonAnimator>(go, 1000);
		dragon.actionRange = 3;
		// Only the hero in front is in sight when the fight starts.
		dragon.sightRange = 6.5f;
		dragon.placeholderSpellPos = Part(go, "SpellPos", new Vector3(0, 0, 2));
		dragon.placeholderDamageFront = Part(go, "DamageFront", new Vector3(0, 0, 2));
		dragon.placeholderBashPos = Part(go, "BashPos", new Vector3(0, -1, 2));
		dragon.damageDealer = Hit("DragonHit");
		dragon.attackCooldownMelee = 2;
		dragon.attackBiteDamage = dragon.attackStompDamage = 10;
		dragon.attackBiteRadius = dragon.attackStompRadius = 3;
		dragon.attackStompPrefab = Effect("StompBash");
		dragon.attackFlamethrowerCooldown = 3;
		dragon.attackFlamethrowerDamage = 10;
		dragon.attackFlamethrowerSpeed = 20;
		dragon.attackFlamethrowerRange = 12;
		dragon.attackFlamethrowerPrefab = Prefab("Flame", p => Wire(Missile<BossDragonFlamethrowerBehaviour>(p)));
		dragon.flyingFlamethrowerPrefab = Prefab("FlyingFlame", p => {
			GameObject zone = Child<BossDragonFlyingFlamethrowerBehaviour>(p, "Zone").gameObject;
			zone.AddComponent<BoxCollider>().size = new Vector3(3, 3, 3);
			zone.collider.isTrigger = true;
		});
		dragon.flyingFlamethrowerDamage = 10;
		dragon.flyingFlamethrowerCooldown = 1;
		dragon.flyingFlamethrowerSpeed = 0.5f;
		dragon.flyingFlamethrowerCount = 1;
		dragon.flyingFlamethrowerInitialCooldown = 0.5f;
		dragon.flyingFlamethrowerHolder = Part(go, "FlameHolder", Vector3.zero);
		// Passes from the left to the right over the heroes.
		dragon.flyingFlamethrowerPositions = Points(dragon.flyingFlamethrowerHolder.gameObject, "Sweep",
			new Vector3(-10, 1, -1), new Vector3(-10, 1, 0), new Vector3(-10, 1, 1),
			new Vector3(10, 1, -1), new Vector3(10, 1, 0), new Vector3(10, 1, 1));
		dragon.timeBetweenFlights = 4;
		dragon.flightHeight = 1.5f;
		dragon.landingPrefab = Effect("Landing");
		dragon.landingPosition = Part(go, "LandingPos", new Vector3(0, -1, 0));
		dragon.minionPrefab = ZombiePrefab();
		dragon.spawnHolder = Part(go, "SpawnHolder", Vector3.zero);
		dragon.spawnPoints = Points(dragon.spawnHolder.gameObject, "Spawn", new Vector3(0, 1, 14));
		Wire(dragon, 1);
	}

	protected static void BuildBountyHunter(GameObject go)
	{
		BossBountyHunterStateMachine hunter = BossParts<BossBountyHunterStateMachine, BossBountyHunterAnimator>(go, 1000);
		// It shoots from afar; only the hero in front is in sight when the fight starts.
		hunter.actionRange = 10;
		hunter.sightRange = 3.5f;
		hunter.placeholderSpellHands = new Transform[] { Part(go, "HandL", new Vector3(-0.5f, 0.5f, 1)), Part(go, "HandR", new Vector3(0.5f, 0.5f, 1)) };
		hunter.attackJumpMinRange = 4;
		hunter.attackJumpCooldown = 20;
		hunter.attackJumpDamage = 10;
		hunter.attackJumpSpeed = 20;
		hunter.attackJumpRadius = 5;
		hunter.attackJumpPrefab = Prefab("Grenade", p => {
			BossBountyHunterJumpProjectile m = Missile<BossBountyHunterJumpProjectile>(p);
			m.layerPlayer = 1 << Players;
			Wire(m, 1);
		});
		hunter.attackContinuousCount = 2;
		hunter.attackContinuousCooldown = 20;
		hunter.attackContinuousDamage = 10;
		hunter.attackContinuousSpeed = 20;
		hunter.attackContinuousRange = 20;
		hunter.attackContinuousPrefab = Prefab("Shot", p => Wire(Missile<BossBountyHunterNormalProjectile>(p)));
		hunter.attackHeavyCooldown = 3;
		hunter.attackHeavyDamage = 10;
		hunter.attackHeavySpeed = 20;
		hunter.attackHeavyRange = 20;
		hunter.attackHeavyArcPos = new Transform[] { Part(go, "Arc0", new Vector3(-2, 2, 0)), Part(go, "Arc1", new Vector3(2, 2, 0)) };
		hunter.attackHeavyPrefab = Prefab("Heavy", p => Wire(Missile<BossBountyHunterHeavyProjectile>(p)));
		hunter.attackHailCount = 2;
		hunter.attackHailCooldown = 6;
		hunter.attackHailDamage = 10;
		hunter.attackHailSpeed = 40;
		// Hail falls from 20 above, scattered up to its range around the hunter, and hurts all
		// heroes in its wide radius.
		hunter.attackHailRange = 25;
		hunter.attackHailRadius = 30;
		hunter.attackHailInitialPrefab = Prefab("HailUp", p => Wire(Missile<BossBountyHunterHailInitialProjectile>(p)));
		hunter.attackHailPrefab = Prefab("Hail", p => {
			BossBountyHunterHailProjectile m = Missile<BossBountyHunterHailProjectile>(p);
			m.layerPlayer = 1 << Players;
			m.dissolvingRenderer = Child<Renderer>(p, "Dissolving").gameObject;
			Wire(m, 1);
		});
		hunter.waypointHolder = Part(go, "Waypoints", Vector3.zero);
		hunter.waypoints = Points(hunter.waypointHolder.gameObject, "Waypoint", new Vector3(-12, 1, 12), new Vector3(12, 1, 12));
		hunter.attacksBeforeRunning = 4;
		Wire(hunter, 1);
	}

	protected static void BuildMedusa(GameObject go)
	{
		BossMedusaStateMachine medusa = BossParts<BossMedusaStateMachine, BossMedusaAnimator>(go, 1000);
		medusa.actionRange = 3;
		// Only the hero in front is in sight when the fight starts.
		medusa.sightRange = 6.5f;
		medusa.placeholderDamageFront = Part(go, "DamageFront", new Vector3(0, 0, 2));
		medusa.placeholderBashPos = Part(go, "BashPos", new Vector3(0, -1, 1.5f));
		medusa.damageDealer = Hit("MedusaHit");
		medusa.attackCooldownMelee = 2;
		medusa.attackTailDamage = medusa.attackClawDamage = 10;
		medusa.attackTailRadius = medusa.attackClawRadius = 3;
		medusa.attackSpikesCount = 4;
		medusa.attackSpikesInterval = 0.1f;
		medusa.attackSpikesRange = 8;
		medusa.attackCooldownSpikes = 4;
		medusa.attackSpikesDamage = 10;
		medusa.attackSpikesRadius = 2.5f;
		medusa.attackSpikesPrefab = Effect("Spikes");
		medusa.maxSummons = 1;
		medusa.timeBetweenSummons = 4;
		medusa.timeBetweenEnemies = 0.2f;
		medusa.timeAfterSummons = 6;
		// She summons where she starts, from six points around her.
		medusa.spawnWaypoint = Part(go, "SummonPoint", Vector3.zero);
		medusa.spawnPoints = Points(go, "Summon", new Vector3(-4, 1, 4), new Vector3(4, 1, 4), new Vector3(-4, 1, 8),
			new Vector3(4, 1, 8), new Vector3(-2, 1, 10), new Vector3(2, 1, 10));
		medusa.spawnPrefab = MedusaMinion();
		medusa.attackSpawnDamage = 10;
		medusa.attackSpawnRadius = 4;
		medusa.attackSpawnPrefab = Effect("Explosion");
		medusa.clipExplosion = new AudioClip();
		Wire(medusa, 3);
	}

	static GameObject MedusaMinion()
	{
		return Prefab("MedusaMinion", go => {
			Body(go, Enemy);
			go.AddComponent<StatusHandler>();
			BossMedusaMinionStateMachine minion = go.AddComponent<BossMedusaMinionStateMachine>();
			minion.movementSpeed = 4;
			minion.actionRange = 2.5f;
			minion.dissolvingRenderer = Child<Renderer>(go, "Dissolving").gameObject;
			Wire(minion, 1);
			Wire(go.AddComponent<BossMedusaMinionAnimator>());
			MinionHealthHandler health = go.AddComponent<MinionHealthHandler>();
			health.mobHealth = 500;
			Wire(health);
		});
	}
}
