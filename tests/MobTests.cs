using UnityEngine;
using Xunit;

// A level scene without the regular starter's party and waves (its base StarterGame resets the
// level), where mobs are spawned as a pool would and fight party members that only take hits.
// Prefab builders for the six mob types besides the fixture's zombie.
public abstract class MobScene : LevelTest
{
	protected void LoadMobScene()
	{
		Random.seed = 6;
		LoadScene(0, "Level-School");
		Build("Starter", go => go.AddComponent<StarterGame>());
	}

	// A party member that stands and takes hits (an ally's health, no brain).
	protected static NPCHealthHandler Member(Vector3 position)
	{
		NPCHealthHandler health = null;
		Build("Member", go => {
			Body(go, Players);
			go.transform.position = position;
			health = go.AddComponent<NPCHealthHandler>();
			Wire(health);
		});
		return health;
	}

	// A mob as the enemy pool spawns it; faded in when the engine reaches the appear event.
	protected static MobStateMachine Spawn(GameObject prefab, Vector3 position, float yaw, bool fadeIn = true)
	{
		GameObject mob = (GameObject)Object.Instantiate(prefab, position, Quaternion.Euler(0, yaw, 0));
		if (fadeIn) mob.SendMessage("StartFadeIn");
		return mob.GetComponent<MobStateMachine>();
	}

	static GameObject Volume(string name)
	{
		return Prefab(name, p => { p.layer = Enemy; p.AddComponent<DamageDealer>(); });
	}

	static GameObject Effect(string name) { return Prefab(name, p => p.AddComponent<ParticleSystem>()); }

	protected static GameObject BearsPrefab()
	{
		return Prefab("Bears", go => Mob<MobBearsStateMachine, MobBearsAnimator>(go, 60, bears => {
			bears.placeholderDamageFront = Part(go, "DamageFront", new Vector3(0, 0, 1.5f));
			bears.damageDealer = Volume("BearsSlash");
			bears.attack01Damage = bears.attack02Damage = 5;
			bears.attack03Damage = 10;
			bears.attack01Radius = bears.attack02Radius = bears.attack03Radius = 1.5f;
			bears.attack03Prefab = Effect("BearsBash");
			Child<NewTimedTrailRenderer>(go, "Trail");
		}));
	}

	protected static GameObject TrollPrefab()
	{
		return Prefab("Troll", go => Mob<MobTrollStateMachine, MobTrollAnimator>(go, 80, troll => {
			troll.placeholderDamageFront = Part(go, "DamageFront", new Vector3(0, 0, 1.5f));
			troll.damageDealer = Volume("TrollBash");
			troll.attackLightDamage = 10;
			troll.attackHeavyDamage = 20;
			troll.attackLightRadius = troll.attackHeavyRadius = 1.5f;
			troll.attackHeavyCooldown = 3;
			troll.attackHeavyPrefab = Effect("TrollBashHeavy");
			Child<NewTimedTrailRenderer>(go, "Trail");
		}));
	}

	protected static GameObject VomitTrollPrefab()
	{
		return Prefab("VomitTroll", go => Mob<MobVomitTrollStateMachine, MobVomitTrollAnimator>(go, 50, troll => {
			troll.damageDealer = Volume("VomitExplosion");
			troll.attackDamage = 30;
			troll.attackRadius = 3;
			troll.attackExplosionPrefab = Effect("VomitExplosionEffect");
			troll.meshObjects = new GameObject[] {
				Child<Renderer>(go, "Body").gameObject, Child<Renderer>(go, "Head").gameObject, Child<Renderer>(go, "Belly").gameObject
			};
		}));
	}

	protected static GameObject MagePrefab()
	{
		return Prefab("Mage", go => Mob<MobMageStateMachine, MobMageAnimator>(go, 40, mage => {
			mage.actionRange = 6;
			mage.attackRange = 8;
			mage.attackDamage = 4;
			mage.attackTimePerTick = 0.25f;
			mage.attackDuration = 1;
			mage.attackCooldown = 2;
		}));
	}

	protected static GameObject PlantPrefab()
	{
		return Prefab("Plant", go => Mob<MobPlantStateMachine, MobPlantAnimator>(go, 40, plant => {
			plant.actionRange = 14;
			plant.meleeRange = 2;
			plant.placeholderSpellPos = Part(go, "SpellPos", new Vector3(0, 0.5f, 1));
			plant.placeholderSpellFrontPos = Part(go, "SpellFrontPos", new Vector3(0, 0.5f, 2));
			plant.placeholderDamageFront = Part(go, "DamageFront", new Vector3(0, 0, 1.5f));
			plant.damageDealer = Volume("PlantBash");
			plant.attackMeleeDamage = 10;
			plant.attackMeleeRadius = 1.5f;
			plant.attackMeleePrefab = Effect("PlantBashEffect");
			plant.attackCooldown = 2;
			plant.attackRangeDamage = 8;
			plant.attackRangeSpeed = 10;
			plant.attackRangeRange = 10;
			plant.attackRangePrefab = Prefab("PlantSpit", p => Wire(Missile<MobPlantProjectileBehaviour>(p)));
			plant.attackWhirlwindTicks = 4;
			plant.attackWhirlwindDamage = 6;
			plant.attackWhirlwindRadius = 20;
			plant.attackWhirlwindSpeed = 10;
			plant.attackWhirlwindRange = 20;
			plant.attackWhirlwindPrefab = plant.attackRangePrefab;
		}));
	}

	protected static GameObject BabyDragonPrefab()
	{
		return Prefab("BabyDragon", go => Mob<MobBabyDragonStateMachine, MobBabyDragonAnimator>(go, 50, dragon => {
			dragon.actionRange = 8;
			dragon.minRange = 2;
			dragon.placeholderSpellPos = Part(go, "SpellPos", new Vector3(0, 0.5f, 1));
			dragon.placeholderDamageFront = Part(go, "DamageFront", new Vector3(0, 0, 1.5f));
			dragon.damageDealer = Volume("DragonBreath");
			dragon.attackMeleeDamage = 10;
			dragon.attackMeleeRadius = 1.5f;
			dragon.attackMeleePrefab = Effect("DragonBreathEffect");
			dragon.attackCooldown = 2;
			dragon.attackRangeDamage = 12;
			dragon.attackRangeSpeed = 10;
			dragon.attackRangeRange = 10;
			dragon.attackRangePrefab = Prefab("DragonFireball", p => Wire(Missile<MobBabyDragonFireballBehaviour>(p)));
		}));
	}

	protected static MobStateMachine[] AliveMobs()
	{
		GameObject units = GameObject.Find(ObjectName.unitHolder);
		return units == null ? new MobStateMachine[0] : units.GetComponentsInChildren<MobStateMachine>();
	}
}

// Mobs finding, chasing, attacking and hurting party members, and dying; slows on mobs.
public class MobTests : MobScene
{
	[Fact]
	public void MobFindsAMemberInSightClosesInHurtsItAndDiesOnce()
	{
		LoadMobScene();
		NPCHealthHandler near = Member(new Vector3(0, 1, 0));
		NPCHealthHandler far = Member(new Vector3(0, 1, 80));
		MobStateMachine zombie = Spawn(ZombiePrefab(), new Vector3(0, 1, 3.5f), 180);
		Assert.Equal(1, GlobalProgress.monstersAlive);
		Run(2.3f);
		Assert.Same(near.transform, zombie.TargetTransform);
		Assert.True(zombie.transform.position.z < 3.4f);
		Run(1.3f);
		Assert.True(near.Health < near.MaxHealth);
		Assert.Equal(far.MaxHealth, far.Health);

		MobHealthHandler health = zombie.GetComponent<MobHealthHandler>();
		health.TakeDamage(1000);
		health.TakeDamage(1000);
		Assert.True(zombie.dead);
		Assert.Equal(0, GlobalProgress.monstersAlive);
		Assert.Equal(1, GlobalProgress.monstersKilled);
		Assert.Equal(10f, GlobalProgress.goldToReceive);
		Assert.Equal(5f, GlobalProgress.xpToReceive);
		Assert.Equal(1, GlobalStats.zombieKills);
		// It fades out and leaves the scene without counting again.
		Run(3.2f);
		Assert.False(zombie.gameObject.activeSelf);
		Assert.Equal(0, GlobalProgress.monstersAlive);
	}

	// Each type's attack paths against a member of its own at the distance that picks them (bears'
	// combo, troll's bash, the exploding troll, mage's beam, plant's bash, spit and volley, dragon's
	// breath and fireball), then each mob's death and its type's kill counter.
	[Fact]
	public void EveryMobTypeAttacksItsWaysAndCountsItsKills()
	{
		LoadMobScene();
		GameObject plant = PlantPrefab(), dragon = BabyDragonPrefab();
		GameObject[] prefabs = { BearsPrefab(), TrollPrefab(), VomitTrollPrefab(), MagePrefab(), plant, plant, plant, dragon, dragon };
		float[] distances = { 3.5f, 3.5f, 3.5f, 5, 1.8f, 5, 12, 1.8f, 5 };
		NPCHealthHandler[] members = new NPCHealthHandler[9];
		MobStateMachine[] mobs = new MobStateMachine[9];
		for (int i = 0; i < 9; i++) {
			members[i] = Member(new Vector3(40 * i - 160, 1, 0));
			mobs[i] = Spawn(prefabs[i], new Vector3(40 * i - 160, 1, distances[i]), 180);
		}
		Run(4.3f);
		for (int i = 0; i < 9; i++)
			Assert.True(members[i].Health < members[i].MaxHealth, prefabs[i].name + " at " + distances[i]);
		// The exploding troll took itself down with its blast; the rest fall to a hit.
		Assert.True(mobs[2].dead);
		for (int i = 0; i < 9; i++)
			mobs[i].GetComponent<MobHealthHandler>().TakeDamage(1000);
		Assert.Equal(new[] { 1, 1, 1, 1, 3, 2 }, new[] {
			GlobalStats.bearsKills, GlobalStats.trollKills, GlobalStats.vomitTrollKills, GlobalStats.mageKills, GlobalStats.plantKills, GlobalStats.babyDragonKills
		});
		Assert.Equal(0, GlobalProgress.monstersAlive);
		Assert.Equal(9, GlobalProgress.monstersKilled);
		Assert.Equal(9 * 7f, GlobalProgress.goldToReceive);
		Assert.Equal(9 * 3f, GlobalProgress.xpToReceive);
		// The others fade out; the exploded troll's body went with its blast.
		Run(3.2f);
		Assert.False(mobs[0].gameObject.activeSelf);
		Assert.False(mobs[2].dissolvingRenderer.activeSelf);
	}

	[Fact]
	public void MageBeamHurtsOnlyWhileItShows()
	{
		LoadMobScene();
		NPCHealthHandler member = Member(new Vector3(0, 1, 0));
		MobMageStateMachine mage = (MobMageStateMachine)Spawn(MagePrefab(), new Vector3(0, 1, 5), 180);
		Renderer beam = mage.placeholderLineRenderer[0].renderer;
		// The member steps out of the beam's range and back while it burns.
		Run(3.3f);
		Assert.True(beam.enabled);
		member.transform.position = new Vector3(0, 1, -5);
		Run(0.2f);
		Assert.False(beam.enabled);
		member.transform.position = new Vector3(0, 1, 0);
		// The next charge hurts nothing; the next beam does.
		float health = member.Health;
		for (float t = 0; t < 3; t += 1f / 30f) {
			float before = member.Health;
			PlayerLoop.Frame(1f / 30f);
			Assert.True(beam.enabled || member.Health == before, "at " + t);
		}
		Assert.True(member.Health < health);
	}

	[Fact]
	public void SlowHalvesAMobsPaceUntilItExpiresAndANewSlowRestartsIt()
	{
		LoadMobScene();
		Member(new Vector3(0, 1, 0));
		MobStateMachine zombie = Spawn(ZombiePrefab(), new Vector3(0, 1, 10), 180);
		StatusHandler status = zombie.GetComponent<StatusHandler>();
		Run(2.1f);
		status.ApplySlow(1);
		Assert.Equal(0.5f, status.slowIntensity);
		Run(0.6f);
		status.ApplySlow(1);
		Run(0.6f);
		Assert.Equal(0.5f, status.slowIntensity);
		Assert.InRange(zombie.rigidbody.velocity.magnitude, 1f, 2f);
		Run(0.5f);
		Assert.Equal(1f, status.slowIntensity);
		Run(0.6f);
		Assert.True(zombie.rigidbody.velocity.magnitude > 2.2f);
	}
}
