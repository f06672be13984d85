using System.Collections.Generic;
using UnityEngine;
using Xunit;

// A regular level: its start and enemy waves under the cap, damage numbers and criticals, and the
// potion button.
public class RegularLevelTests : MobScene
{
	// The floating numbers showing now, by pool prefab name.
	static List<string> Numbers()
	{
		List<string> shown = new List<string>();
		foreach (FloatingCombat f in GameObject.Find(ObjectName.floatingText).GetComponentsInChildren<FloatingCombat>())
			shown.Add(f.name.Replace("(Clone)", "") + " " + f.GetComponent<GUIText>().text);
		return shown;
	}

	[Fact]
	public void LevelStartPlacesThePartyThenWavesUnderTheCapUntilTheLevelIsWon()
	{
		GlobalProgress.monstersKilled = 4;
		GlobalProgress.goldToReceive = 9;
		GlobalProgress.levelFinished = true;
		Random.seed = 3;
		LoadLevel(2, 0);
		Assert.NotNull(Hero.GetComponent<CharacterAnimatorLyle>());
		Assert.Equal(starter.playerSpawn.position, Hero.transform.position);
		NPCBasicStateMachine[] allies = GameObject.Find(ObjectName.unitHolder).GetComponentsInChildren<NPCBasicStateMachine>();
		Assert.Equal(2, allies.Length);
		Assert.IsType<NPCDanteStateMachine>(allies[0]);
		Assert.Equal(starter.minionSpawn[0].position, allies[0].transform.position);
		Assert.IsType<NPCWyattStateMachine>(allies[1]);
		Assert.Equal(starter.minionSpawn[1].position, allies[1].transform.position);
		Assert.Equal(0, GlobalProgress.monstersKilled);
		Assert.Equal(0f, GlobalProgress.goldToReceive);
		Assert.False(GlobalProgress.levelFinished);
		// Making the enemies' attack pools hurts nobody.
		Assert.Empty(Numbers());
		Assert.Equal(Hero.GetComponent<HealthHandler>().MaxHealth, Hero.GetComponent<HealthHandler>().Health);
		Assert.Equal("?? / ??", hud.enemiesCounter.text);

		GlobalProgress.monstersLimit = 1;
		Run(1.9f);
		Assert.Empty(AliveMobs());
		Run(0.4f);
		Assert.Single(AliveMobs());
		string total = hud.enemiesCounter.text.Substring(4);
		Assert.Equal("0 / " + total, hud.enemiesCounter.text);
		// The next one would come 4 s later, but the cap holds it back.
		Run(4.5f);
		Assert.Single(AliveMobs());

		int killed = 0;
		for (int i = 0; i < 8 && !GlobalStats.lastLevelWon; i++) {
			foreach (MobStateMachine mob in AliveMobs())
				if (!mob.dead) {
					mob.GetComponent<MobHealthHandler>().TakeDamage(1000);
					killed++;
				}
			Run(0.1f);
			Assert.Equal(killed + " / " + total, hud.enemiesCounter.text);
			Run(1.4f);
			Assert.True(GlobalProgress.monstersAlive <= 1);
		}
		Assert.Equal(total, killed.ToString());
		Assert.True(GlobalStats.lastLevelWon);
		Assert.Equal(1, GlobalProgress.levelsWon);
	}

	// A plain hit on a mob, a critical one on the hero, and a heal: each number comes from its own
	// pool, criticals (damage times the modifier) are marked, and they rise and fade out, each alone.
	[Fact]
	public void EachHitShowsItsNumberFromItsPoolCriticalsMarkedRisingAndFading()
	{
		LoadLevel(0, 0);
		PlayerHealthHandler hero = Hero.GetComponent<PlayerHealthHandler>();
		MobHealthHandler zombie = Spawn(ZombiePrefab(), new Vector3(0, 1, 6), 180, false).GetComponent<MobHealthHandler>();
		zombie.TakeDamage(10, true, 0);
		float plain = zombie.MaxHealth - zombie.Health;
		Assert.InRange(plain, 9f, 11f);
		hero.TakeDamage(10, true, 1, 3);
		float critical = hero.MaxHealth - hero.Health;
		Assert.InRange(critical, 27f, 33f);
		hero.HealDamage(5, 0);
		Assert.Equal(new[] {
			"EnemyNumber " + Mathf.RoundToInt(plain), "AllyNumber " + Mathf.RoundToInt(critical) + "!", "HealNumber " + Mathf.RoundToInt(hero.Health - hero.MaxHealth + critical)
		}, Numbers().ToArray());

		GUIText number = GameObject.Find(ObjectName.floatingText).GetComponentInChildren<GUIText>();
		Assert.Equal(zombie.transform.position, number.transform.position);
		Run(0.5f);
		Assert.Equal(zombie.transform.position.y + 2, number.transform.position.y, 1);
		Assert.Equal(0.5f, number.material.color.a, 1);
		// The next number from the same pool leaves this one fading.
		zombie.TakeDamage(10, true, 0);
		Assert.Equal(0.5f, number.material.color.a, 1);
		Run(0.6f);
		Assert.Single(Numbers());
		Run(0.5f);
		Assert.Empty(Numbers());
	}

	[Fact]
	public void PotionHealsEveryWoundedMemberAndOnlyWhenItCan()
	{
		PlayerPrefs.SetInt("availablePotions", 2);
		LoadLevel(0, 0);
		Run(0.1f);
		Assert.Equal("2", hud.potionCounter.text);
		List<HealthHandler> party = PlayerStats.activeHealthHandlers;
		Assert.Equal(3, party.Count);
		// Nobody is wounded.
		potionButton.SendMessage("OnPress", true);
		Assert.Equal(2, PlayerStats.availablePotions);

		party[0].TakeDamage(50);
		party[2].TakeDamage(50);
		GlobalProgress.levelFinished = true;
		potionButton.SendMessage("OnPress", true);
		Assert.True(party[0].Health < party[0].MaxHealth);
		GlobalProgress.levelFinished = false;

		potionButton.SendMessage("OnPress", true);
		foreach (HealthHandler member in party)
			Assert.Equal(member.MaxHealth, member.Health);
		Assert.Equal(1, PlayerStats.availablePotions);
		Assert.Equal(1, PlayerPrefs.GetInt("availablePotions", -1));

		// A second press within the potion's cooldown uses nothing; one after it does.
		party[1].TakeDamage(50);
		Run(0.9f);
		potionButton.SendMessage("OnPress", true);
		Assert.True(party[1].Health < party[1].MaxHealth);
		Run(0.2f);
		potionButton.SendMessage("OnPress", true);
		Assert.Equal(party[1].MaxHealth, party[1].Health);
		Assert.Equal(0, PlayerStats.availablePotions);
		Assert.Equal("0", hud.potionCounter.text);
		Assert.Equal(Color.red, hud.potionCounter.color);

		// None left.
		party[1].TakeDamage(50);
		Run(1.1f);
		potionButton.SendMessage("OnPress", true);
		Assert.True(party[1].Health < party[1].MaxHealth);
	}
}
