using UnityEngine;
using Xunit;

// The hero in a level: moving with the pad, casting from the skill buttons, unlocking skills by
// hitting, the two allied heroes and the tutorial's hints.
public class HeroTests : LevelTest
{
	// What each hero's five skills play, and the pool that shows what they spawn (Slash and
	// Smashingtornado hit through volumes that vanish at once; Charge shows its shell).
	static readonly string[,] Casts = {
		{ "slash", "earthquake", "charge", "bladestorm", "earthquake" },
		{ "shootingLight", "shootingLight", "shootingHeavy", "shootingMine", "shootingHeavy" },
		{ "basicCast", "basicCast", "bashCast", "bashCast", "showerCast" } };
	static readonly string[,] Spawns = {
		{ null, "Dante-Groundbash-Effects", "Charge(Clone)", null, "Dante-Earhtquake-Effects" },
		{ "Wyatt-Autoshot", "Wyatt-Multishot", "Wyatt-Rocketlauncher", "Wyatt-Minelauncher", "Wyatt-Grenadelauncher" },
		{ "Lyle-Fireball", "Lyle-Frostbolt", "Lyle-Chainlightning", "Lyle-Flamewave", "Lyle-Rainoffire" } };

	// A level where only the hero acts: the allies stay out and the waves never start.
	void HeroAlone(int hero, float skillUse, string level = "Level-School")
	{
		PlayerPrefs.SetFloat("skillUse" + hero, skillUse);
		LoadLevel(hero, 2, level);
		starter.StopAllCoroutines();
		foreach (NPCBasicStateMachine ally in Allies()) ally.gameObject.SetActive(false);
		Run(0.1f);
	}

	static NPCBasicStateMachine[] Allies()
	{
		return GameObject.Find(ObjectName.unitHolder).GetComponentsInChildren<NPCBasicStateMachine>();
	}

	// An enemy that stands its ground.
	static HealthHandler Dummy(Vector3 at, float health = 100000)
	{
		HealthHandler h = null;
		Build("Enemy", go => {
			Body(go, Enemy);
			go.rigidbody.isKinematic = true;
			go.AddComponent<StatusHandler>();
			h = go.AddComponent<HealthHandler>();
			h.maxHealth = health;
			go.transform.position = at;
		});
		return h;
	}

	void Press(int skill) { hud.skillButtons[skill].SendMessage("OnPress", true); }

	static Animation HeroAnimation { get { return Hero.GetComponentInChildren<Animation>(); } }

	static void Touch(TouchPhase phase, float x, float y)
	{
		Touch t = new Touch();
		t.position = new Vector2(x, y);
		t.phase = phase;
		Input.touches = new Touch[] { t };
	}

	static float Health(HealthHandler[] enemies)
	{
		float sum = 0;
		foreach (HealthHandler enemy in enemies) sum += enemy.Health;
		return sum;
	}

	// Whether something of the named pool (or the named object) is out.
	static bool Shows(string name)
	{
		GameObject go = name == null ? null : GameObject.Find(name);
		if (go == null) return false;
		foreach (Transform part in go.transform)
			if (part.gameObject.activeSelf) return true;
		return false;
	}

	[Fact]
	public void TouchAndDragOnThePadMoveTheHeroAndReleasingStopsIt()
	{
		HeroAlone(0, 0);
		CharacterMover mover = Hero.GetComponent<CharacterMover>();
		Vector3 start = Hero.transform.position;
		// A drag that starts off the pad moves nothing.
		Touch(TouchPhase.Began, 700, 150);
		Run(0.1f);
		Touch(TouchPhase.Moved, 800, 150);
		Run(0.3f);
		Assert.Equal(start, Hero.transform.position);
		Touch(TouchPhase.Ended, 800, 150);
		Run(0.1f);

		Touch(TouchPhase.Began, 200, 150);
		Run(0.1f);
		Touch(TouchPhase.Moved, 300, 150);
		Run(1f);
		Assert.True(Hero.transform.position.x > start.x + 1);
		Assert.Equal(start.z, Hero.transform.position.z, 1);
		Assert.True(mover.Moving);
		Assert.True(HeroAnimation["running"].enabled);

		Touch(TouchPhase.Ended, 300, 150);
		PlayerLoop.Frame(0.03f);
		Input.touches = new Touch[0];
		float speed = Hero.rigidbody.velocity.magnitude;
		Run(1.5f);
		Assert.False(mover.Moving);
		Assert.True(HeroAnimation["idle"].enabled);
		Assert.True(Hero.rigidbody.velocity.magnitude < speed * 0.3f);

		// A drag that the system cancels (a call, a palm) stops it as well.
		Touch(TouchPhase.Began, 200, 150);
		Run(0.1f);
		Touch(TouchPhase.Moved, 300, 150);
		Run(0.5f);
		Assert.True(mover.Moving);
		Touch(TouchPhase.Canceled, 300, 150);
		PlayerLoop.Frame(0.03f);
		Input.touches = new Touch[0];
		Run(1.5f);
		Assert.False(mover.Moving);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void EachSkillCastsFromItsButtonOnceUntilItCoolsDown(int hero)
	{
		HeroAlone(hero, 100);
		// The enemy in front, and others about for the meteors that fall at random.
		HealthHandler[] enemies = new HealthHandler[9];
		for (int e = 0; e < 9; e++) enemies[e] = Dummy(new Vector3(e % 3 * 8 - 8, 1, e / 3 * 8 - 5));
		CharacterSkillHandler skills = Hero.GetComponent<CharacterSkillHandler>();
		for (int i = 0; i < 5; i++) {
			string skill = PlayerStats.equippedSkills[i];
			Hero.transform.position = new Vector3(0, 1, 0);
			float health = Health(enemies), timer = 0, scale = 1;
			bool shown = false;
			Press(i);
			Run(0.1f);
			Assert.True(HeroAnimation[Casts[hero, i]].enabled, skill);
			// Another skill pressed while this one casts does nothing.
			if (i > 0) Press(0);
			for (float t = 0; t < 6 && (skills.SkillLocked || (Health(enemies) == health && skill != "Charge")); t += 0.1f) {
				Run(0.1f);
				shown |= Shows(Spawns[hero, i]);
				timer = Mathf.Max(timer, hud.skillInfo[i].skillCooldownTimer);
				scale = Mathf.Min(scale, hud.skillButtons[i].transform.localScale.x);
			}
			if (skill == "Charge") Assert.True(Hero.transform.position.z > 10, skill);
			else Assert.True(Health(enemies) < health, skill);
			Assert.True(shown || Spawns[hero, i] == null, skill);
			Assert.True(timer > 0 && scale < 0.9f, skill);
			if (i == 0) continue;
			Assert.Equal(0f, hud.skillInfo[0].skillCooldownTimer);

			// Pressed again during its cooldown, the skill does nothing.
			float left = hud.skillInfo[i].skillCooldownTimer;
			Press(i);
			Run(0.2f);
			Assert.False(HeroAnimation[Casts[hero, i]].enabled, skill);
			Assert.True(hud.skillInfo[i].skillCooldownTimer < left, skill);
		}
	}

	[Theory]
	[InlineData(0, 9f, 1f)]
	[InlineData(1, 29.8f, 0.3f)]
	[InlineData(2, 59f, 1f)]
	public void HitsRaiseTheSkillUseOnceAtATimeAndUnlockTheNextSkill(int hero, float used, float step)
	{
		HeroAlone(hero, used);
		// The requirement just ahead (10, 30, 60) unlocks button 1, 2 or 3.
		int next = hero + 1;
		GameObject button = hud.skillButtons[next];
		Dummy(new Vector3(-0.6f, 1, 3));
		Dummy(new Vector3(0.6f, 1, 3));
		Assert.False(button.collider.enabled);
		Press(next);
		Run(0.3f);
		Assert.Equal(0f, hud.skillInfo[next].skillCooldownTimer);

		// Dante's strike hits both enemies at once, which counts once.
		Press(0);
		Run(1.2f);
		Assert.Equal(used + step, PlayerStats.skillUse[hero], 3);
		Assert.False(hud.skillLockers[next - 1].gameObject.activeSelf);
		Assert.True(button.collider.enabled);
		Assert.NotNull(hud.skillHighlights[next].GetComponent<TweenColor>());
		Press(next);
		Run(0.2f);
		Assert.True(hud.skillInfo[next].skillCooldownTimer > 0);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void AlliesFightFollowTheHeroDrinkPotionsAndDie(int hero)
	{
		LoadLevel(hero);
		starter.StopAllCoroutines();
		HealthHandler enemy = Dummy(new Vector3(0, 1, -7));
		NPCBasicStateMachine[] allies = Allies();
		bool[] attacked = new bool[2];
		for (int f = 0; f < 40; f++) {
			Run(0.1f);
			for (int a = 0; a < 2; a++) {
				// Dante's combo reaches its second strike; Wyatt shoots, Lyle casts fireballs.
				string attack = allies[a] is NPCDanteStateMachine ? "slash02" : allies[a] is NPCWyattStateMachine ? "shootingLight" : "basicCast";
				attacked[a] |= allies[a].GetComponent<NPCBasicAnimator>().myAnimation[attack].enabled;
			}
		}
		Assert.True(attacked[0] && attacked[1]);
		Assert.True(enemy.Health < enemy.MaxHealth);
		// Their hits are not the hero's skill use.
		Assert.Equal(new float[3], PlayerStats.skillUse);

		// With the enemy gone they gather around the hero wherever he goes.
		enemy.TakeDamage(1000000);
		enemy.gameObject.SetActive(false);
		Hero.transform.position = new Vector3(0, 1, 6);
		Run(4f);
		foreach (NPCBasicStateMachine ally in allies)
			Assert.True((ally.transform.position - Hero.transform.position).magnitude < 6, ally.name + " " + ally.transform.position + " " + ally.rigidbody.velocity);

		foreach (NPCBasicStateMachine ally in allies) ally.GetComponent<HealthHandler>().TakeDamage(100, true, 0);
		potionButton.SendMessage("OnPress", true);
		foreach (NPCBasicStateMachine ally in allies)
			Assert.Equal(ally.GetComponent<HealthHandler>().MaxHealth, ally.GetComponent<HealthHandler>().Health);

		allies[0].GetComponent<HealthHandler>().TakeDamage(1000000);
		Run(0.2f);
		Assert.True(allies[0].dead);
		Assert.Equal(16, allies[0].gameObject.layer);
		Assert.True(allies[0].GetComponent<NPCBasicAnimator>().myAnimation["dying"].enabled);
		Assert.False(allies[1].dead);
	}

	TutorialHandler Tutorial()
	{
		HeroAlone(0, 0, "00");
		TutorialHandler tutorial = null;
		Build("Tutorial", go => {
			tutorial = go.AddComponent<TutorialHandler>();
			tutorial.tutorialPanel = go;
			tutorial.tutorialMoveContainer = Child<UISprite>(go, "Move").gameObject;
			tutorial.tutorialSkillContainer = Child<UISprite>(go, "Skill").gameObject;
		});
		return tutorial;
	}

	[Fact]
	public void TutorialHintsShrinkOnTheFirstMoveAndSkillHitAndCloseAfterBoth()
	{
		TutorialHandler tutorial = Tutorial();
		GameObject move = tutorial.tutorialMoveContainer, skill = tutorial.tutorialSkillContainer;
		Dummy(new Vector3(0, 1, 3));
		Touch(TouchPhase.Began, 200, 150);
		Run(0.1f);
		Touch(TouchPhase.Moved, 200, 250);
		Run(0.1f);
		Touch(TouchPhase.Ended, 200, 250);
		Run(1.1f);
		Assert.True(move.transform.localScale.x < 0.01f);
		Assert.Equal(Vector3.one, skill.transform.localScale);

		Press(0);
		Run(1.2f);
		Assert.True(skill.transform.localScale.x < 0.9f);
		Assert.True(tutorial.tutorialPanel != null);
		Run(1.5f);
		Assert.True(tutorial.tutorialPanel == null);
	}

	[Fact]
	public void TutorialClosesByItselfAfterTwentySeconds()
	{
		TutorialHandler tutorial = Tutorial();
		Run(19.5f);
		Assert.Equal(Vector3.one, tutorial.tutorialMoveContainer.transform.localScale);
		Run(1.6f);
		Assert.True(tutorial.tutorialMoveContainer.transform.localScale.x < 0.01f);
		Assert.True(tutorial.tutorialSkillContainer.transform.localScale.x < 0.01f);
		Run(1f);
		Assert.True(tutorial.tutorialPanel == null);
	}

	[Fact]
	public void SkillsAimAtTheNearestEnemyAndElseShootAhead()
	{
		HeroAlone(1, 0);
		HealthHandler far = Dummy(new Vector3(-3, 1, 6)), near = Dummy(new Vector3(3, 1, 4));
		Press(0);
		Run(1.2f);
		Assert.True(near.Health < near.MaxHealth);
		Assert.Equal(far.MaxHealth, far.Health);
		// The button's full cooldown is the one the skill worked out from its clip.
		Assert.Equal(0.55f, hud.skillInfo[0].skillCooldown, 3);

		// With no enemy left the shot flies straight ahead.
		foreach (HealthHandler enemy in new[] { near, far }) {
			enemy.TakeDamage(1000000);
			enemy.gameObject.layer = 16;
		}
		Press(0);
		Run(0.2f);
		Vector3 flight = Vector3.zero;
		foreach (Rigidbody shot in GameObject.Find("Wyatt-Autoshot").GetComponentsInChildren<Rigidbody>())
			if (shot.velocity != Vector3.zero) flight = shot.velocity.normalized;
		Assert.True(flight.z > 0.95f);

		// Its lock lasts the clip at its double speed, so it shoots again once the cooldown is over.
		Run(0.4f);
		Press(0);
		Run(0.1f);
		Assert.True(hud.skillInfo[0].skillCooldownTimer > 0.3f);
	}

	[Fact]
	public void AMineBlastsOnceWhenTwoEnemiesStandOnIt()
	{
		HeroAlone(1, 100);
		HealthHandler[] enemies = { Dummy(new Vector3(-0.6f, 1, 9)), Dummy(new Vector3(0.6f, 1, 9)) };
		// The last mine of the line lands between them.
		Press(3);
		Run(3f);
		// One blast is the mine's 50 grown by a tenth for level 1, twice that when critical.
		foreach (HealthHandler enemy in enemies)
			Assert.InRange(enemy.MaxHealth - enemy.Health, 55, 110);
	}

	[Fact]
	public void DantesStrikesCountHisSkillUseAndTheirKills()
	{
		HeroAlone(0, 100);
		int[] casts = { 0, 1, 4, 3 };
		float[] times = { 1f, 1.1f, 2.3f, 0.2f };
		for (int i = 0; i < casts.Length; i++) {
			HealthHandler enemy = Dummy(new Vector3(0, 1, 3), 1);
			Press(casts[i]);
			Run(times[i]);
			Assert.Equal(0f, enemy.Health);
			enemy.gameObject.SetActive(false);
		}
		Assert.Equal(1, GlobalStats.slashKills);
		Assert.Equal(1, GlobalStats.groundBashKills);
		Assert.Equal(1, GlobalStats.earthquakeKills);
		Assert.Equal(1, GlobalStats.smashingTornadoKills);
		Assert.Equal(4, GlobalStats.danteKills);
		Assert.Equal(104f, PlayerStats.skillUse[0]);
	}

	[Fact]
	public void NothingCastsWhilePausedOrOnceTheHeroIsDead()
	{
		HeroAlone(0, 100);
		HealthHandler enemy = Dummy(new Vector3(0, 1, 3));
		Time.timeScale = 0;
		Press(0);
		Time.timeScale = 1;
		Run(0.5f);
		Assert.Equal(enemy.MaxHealth, enemy.Health);

		Hero.GetComponent<HealthHandler>().TakeDamage(1000000);
		Run(0.1f);
		Press(0);
		Run(0.5f);
		Assert.False(HeroAnimation["slash"].enabled);
		Assert.Equal(enemy.MaxHealth, enemy.Health);
	}
}
