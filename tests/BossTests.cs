using System;
using UnityEngine;
using Xunit;

// The boss fights: the boss level's start, the dragon, the bounty hunter and the medusa with her
// minions, and the rules they rest on.
public class BossTests : BossTest
{
	[Fact]
	public void BossLevelPlacesTheHeroesAndWakesTheBossThatFadesInThenFights()
	{
		LoadBossLevel(0, "b11", 6, BuildDragon);
		BossStateMachine dragon = boss.GetComponent<BossStateMachine>();
		HealthHandler hero = Hero.GetComponent<HealthHandler>();
		Assert.Equal(Vector3.up, Hero.transform.position);
		Assert.Equal(new Vector3(-3, 1, -2), GameObject.Find("Ally2(Clone)").transform.position);
		Assert.Equal(new Vector3(3, 1, -2), GameObject.Find("Ally1(Clone)").transform.position);
		Assert.Equal(3, PlayerStats.activeCharacters.Count);
		Assert.True(boss.activeSelf);
		Assert.Equal(1, GlobalProgress.monstersAlive);
		Assert.Equal(16, boss.layer);

		// Its appear animation's event starts the fade; until the fade ends it stays out of the fight.
		FadeInBoss();
		Run(2.5f);
		Assert.Equal(0.5f, dragon.shadowSprite[0].alpha, 1);
		Assert.False(dragon.regularRenderer.activeSelf);
		Assert.Null(dragon.TargetTransform);
		Run(2.6f);
		Assert.Equal(BossLayer, boss.layer);
		Assert.True(dragon.regularRenderer.activeSelf);
		Assert.Equal(Hero.transform, dragon.TargetTransform);
		Run(1f);
		Assert.True(hero.Health < hero.MaxHealth);
	}

	static int MeleeAndFire(BossDragonStateMachine dragon)
	{
		return Played(dragon.AttackBiteAS) + Played(dragon.AttackStompAS) + Played(dragon.AttackFlamethrowerAudioSources);
	}

	[Fact]
	public void DragonBreathesFireBitesFliesWithMinionsAndFlamesLandsAndDiesOnce()
	{
		LoadBossLevel(2, "b11", 6, BuildDragon);
		BossDragonStateMachine dragon = boss.GetComponent<BossDragonStateMachine>();
		HealthHandler hero = Hero.GetComponent<HealthHandler>();
		FadeInBoss();
		Run(6f);
		// Fire first, at the hero out of reach in front; then it walks up and bites or stomps.
		Assert.Equal(1, MeleeAndFire(dragon));
		Assert.True(hero.Health < hero.MaxHealth);
		float health = HeroesHealth();
		Run(2.5f);
		Assert.Equal(1, Played(dragon.AttackBiteAS) + Played(dragon.AttackStompAS));
		Assert.True(HeroesHealth() < health);

		// It takes off out of reach, sends a minion, burns a pass over the heroes, lands and
		// fights on.
		RunUntil(() => boss.layer == 0, 4);
		Assert.Equal(0, boss.layer);
		// Its next flight falls due while it breathes fire after landing, when it is killed.
		dragon.timeBetweenFlights = 2.2f;
		RunUntil(() => GlobalProgress.monstersAlive == 2, 5);
		Assert.True(boss.transform.position.y >= 1.5f);
		health = HeroesHealth();
		RunUntil(() => boss.layer == BossLayer, 4);
		Assert.True(HeroesHealth() < health);
		Assert.Equal(BossLayer, boss.layer);
		Assert.Equal(1, boss.transform.position.y, 3);
		int attacks = MeleeAndFire(dragon);
		Run(2.7f);
		Assert.True(MeleeAndFire(dragon) > attacks);

		// Once dead it starts nothing: no flight and no attack.
		attacks = MeleeAndFire(dragon) + Played(dragon.ClipDragonRoarAS);
		KillBossAndWin(() => GlobalStats.bossDragonKills, () => GlobalStats.bossDragonKillsLyle);
		Assert.Equal(attacks, MeleeAndFire(dragon) + Played(dragon.ClipDragonRoarAS));
	}

	[Fact]
	public void BountyHunterJumpsShootsCastsHeavyAndHailOnCooldownsThenRunsToAWaypoint()
	{
		LoadBossLevel(0, "b21", 3, BuildBountyHunter);
		BossBountyHunterStateMachine hunter = boss.GetComponent<BossBountyHunterStateMachine>();
		float health = HeroesHealth();
		FadeInBoss();
		// The hero in front is close: it jumps, and the blast hurts him.
		Run(6f);
		Assert.True(HeroesHealth() < health);
		Assert.Equal(0, Played(hunter.AttackContinuousAudioSources) + Played(hunter.AttackHeavyAudioSources) + Played(hunter.AttackHailAudioSources));

		// Hail and heavy start on cooldown: a burst of two shots first, then the heavy shot.
		health = HeroesHealth();
		Run(2f);
		Assert.Equal(2, Played(hunter.AttackContinuousAudioSources));
		Assert.True(HeroesHealth() < health);
		health = HeroesHealth();
		Run(2.2f);
		Assert.Equal(1, Played(hunter.AttackHeavyAudioSources));
		Assert.True(HeroesHealth() < health);

		// The hail falls once its cooldown is over; after four attacks it runs to a waypoint.
		health = HeroesHealth();
		Run(4.5f);
		Assert.Equal(2, Played(hunter.AttackHailAudioSources));
		Assert.True(HeroesHealth() < health);
		Assert.Contains(hunter.TargetTransform, hunter.waypoints);
		Transform waypoint = hunter.TargetTransform;
		Run(3.5f);
		Assert.True((waypoint.position - boss.transform.position).magnitude < 5);
		Assert.Null(hunter.TargetTransform);
		Assert.Equal(2, Played(hunter.AttackContinuousAudioSources));
		Assert.Equal(1, Played(hunter.AttackHeavyAudioSources));

		KillBossAndWin(() => GlobalStats.bossBountyHunterKills, () => GlobalStats.bossBountyHunterKillsDante);
	}

	[Fact]
	public void MedusaSpikesStrikesAndSummonsMinionsThatExplodeOnceHealingHer()
	{
		LoadBossLevel(0, "b31", 6, BuildMedusa);
		BossMedusaStateMachine medusa = boss.GetComponent<BossMedusaStateMachine>();
		HealthHandler medusaHealth = boss.GetComponent<HealthHandler>();
		float health = HeroesHealth();
		FadeInBoss();
		// Spikes along the ground at the hero out of reach, then a tail or claw strike up close.
		Run(7f);
		Assert.Equal(4, Played(medusa.AttackSpikesAS));
		Assert.True(HeroesHealth() < health);
		health = HeroesHealth();
		Run(2.5f);
		Assert.Equal(1, Played(medusa.AttackTailAS) + Played(medusa.AttackClawAS));
		Assert.True(HeroesHealth() < health);

		// She goes back to summon six minions, which appear, walk to her and blow up by her, each
		// once.
		RunUntil(() => GlobalProgress.monstersAlive == 7, 4);
		Assert.True(medusa.summoning);
		BossMedusaMinionStateMachine[] minions = GameObject.Find(ObjectName.unitHolder).GetComponentsInChildren<BossMedusaMinionStateMachine>();
		foreach (BossMedusaMinionStateMachine minion in minions)
			minion.SendMessage("StartFadeIn");
		health = HeroesHealth();
		float before = medusaHealth.Health;
		RunUntil(() => GlobalProgress.monstersAlive == 1, 5);
		Run(0.3f);
		int explosions = 0;
		foreach (AudioSource a in boss.GetComponentsInChildren<AudioSource>())
			if (a.clip == medusa.clipExplosion) explosions += a.timesPlayed;
		Assert.Equal(6, minions.Length);
		Assert.Equal(6, explosions);
		Assert.True(Array.TrueForAll(minions, m => m.dead));
		Assert.True(HeroesHealth() < health);
		Assert.True(medusaHealth.Health > before);
		Assert.False(medusa.summoning);

		// With no summon left she goes back to the summon point once more, then turns to a hero at
		// once instead of striking at the point.
		RunUntil(() => medusa.TargetTransform == medusa.spawnWaypoint, medusa.timeBetweenSummons + 1);
		RunUntil(() => medusa.TargetTransform != medusa.spawnWaypoint, 5);
		Run(0.1f);
		Assert.Contains(medusa.TargetTransform == null ? null : medusa.TargetTransform.gameObject, PlayerStats.activeCharacters);

		KillBossAndWin(() => GlobalStats.bossMedusaKills, () => GlobalStats.bossMedusaKillsDante);
	}

	[Fact]
	public void FlyingDragonIsDroppedAsTargetAndUntouchableUntilItLands()
	{
		LoadBossLevel(2, "b11", 6, go => {
			BuildDragon(go);
			go.GetComponent<BossDragonStateMachine>().timeBetweenFlights = 2;
		});
		HealthHandler health = boss.GetComponent<HealthHandler>();
		CharacterSkillHandler skills = Hero.GetComponent<CharacterSkillHandler>();
		FadeInBoss();
		Run(5.1f);
		// The hero casts at it and the allies hit it until it takes off.
		skills.AssignTarget(boss.transform);
		RunUntil(() => boss.layer == 0, 5);
		Assert.Equal(0, boss.layer);
		Assert.True(health.Health < health.MaxHealth);
		Assert.Null(skills.TargetEnemy);
		Run(0.5f);
		float flying = health.Health;
		Run(2.5f);
		Assert.Equal(0, boss.layer);
		Assert.Equal(flying, health.Health);

		// Landed, it is on the Boss layer again and the allies find and hit it.
		RunUntil(() => false, 4.5f);
		Assert.Equal(BossLayer, boss.layer);
		Assert.True(health.Health < flying);
	}

	// A dragon that flies again half a second after each landing; its minions come from far off.
	void LoadFlyingDragon(Action<BossDragonStateMachine> setup)
	{
		LoadBossLevel(2, "b11", 6, go => {
			BuildDragon(go);
			BossDragonStateMachine dragon = go.GetComponent<BossDragonStateMachine>();
			dragon.timeBetweenFlights = 0.5f;
			dragon.spawnPoints[0].localPosition = new Vector3(0, 1, 60);
			setup(dragon);
		});
		FadeInBoss();
	}

	[Fact]
	public void DragonLandsFromEveryFlightAfterItsSixSummons()
	{
		// Tough enough that the heroes don't kill it between its eight flights.
		LoadFlyingDragon(dragon => {
			dragon.flightHeight = 1.1f;
			dragon.GetComponent<BossHealthHandler>().bossHealth = 1e5f;
		});
		// Six flights send a minion each (which stays far off); the two after them sweep the flame
		// ten times faster.
		for (int flight = 1; flight <= 8; flight++) {
			RunUntil(() => boss.layer == 0, 20);
			RunUntil(() => boss.layer == BossLayer, 5);
			Assert.True(boss.layer == BossLayer, "flight " + flight);
		}
		Assert.Equal(8, Played(boss.GetComponent<BossDragonStateMachine>().ClipFlyingFlamethrowerAS));
	}

	// Frames are longer than the physics step, so most hold two steps of the flame over a hero.
	[Fact]
	public void FlyingFlameBurnsAHeroAtMostOnceInAFrame()
	{
		// A slow pass over the heroes.
		LoadFlyingDragon(dragon => dragon.flyingFlamethrowerSpeed = 0.05f);
		RunUntil(() => boss.layer == 0, 20);
		float burns = 0, most = 0;
		while (boss.layer == 0) {
			float[] before = PlayerStats.activeHealthHandlers.ConvertAll(h => h.Health).ToArray();
			RunUntil(() => false, 1f / 30f);
			for (int i = 0; i < before.Length; i++) {
				float burn = before[i] - PlayerStats.activeHealthHandlers[i].Health;
				burns += burn;
				most = Mathf.Max(most, burn);
			}
		}
		// One burn is the flame's damage at level 1, give or take a tenth.
		Assert.True(burns > 0);
		Assert.InRange(most, 10.8f, 13.2f);
	}

	[Fact]
	public void SummoningMedusaTakesATenthOfTheDamageUntilHerMinionsAreGone()
	{
		LoadBossLevel(0, "b31", 6, go => {
			BuildMedusa(go);
			go.GetComponent<BossMedusaStateMachine>().timeBetweenSummons = 0;
		});
		BossMedusaStateMachine medusa = boss.GetComponent<BossMedusaStateMachine>();
		HealthHandler health = boss.GetComponent<HealthHandler>();
		FadeInBoss();
		// Spikes at the hero first, then she summons at once.
		RunUntil(() => GlobalProgress.monstersAlive == 7, 10);
		Assert.True(medusa.summoning);
		float before = health.Health;
		health.TakeDamage(100, true, 0);
		Assert.InRange(before - health.Health, 9, 11);

		// The heroes kill the minions before they reach her: the summon ends early.
		foreach (MinionHealthHandler minion in GameObject.Find(ObjectName.unitHolder).GetComponentsInChildren<MinionHealthHandler>())
			minion.TakeDamage(1e4f, true, 0);
		Run(0.3f);
		Assert.False(medusa.summoning);
		before = health.Health;
		health.TakeDamage(100, true, 0);
		Assert.InRange(before - health.Health, 90, 110);

		// It ends once: no second end after timeAfterSummons drops her target mid-attack.
		Run(1.1f);
		RunUntil(() => medusa.shadowAnimation.IsPlaying("ShadowAnimSummonEnd"), medusa.timeAfterSummons + 1);
		Assert.False(medusa.shadowAnimation.IsPlaying("ShadowAnimSummonEnd"));
	}
}
