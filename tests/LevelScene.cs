using System;
using UnityEngine;

// A regular level scene as the engine would load it: main camera, ground, the GUI camera with the
// movement pad, the HUD with skill and potion buttons, floating numbers, the level end screen, and
// the starter with its enemy handler, which spawns the chosen hero and the two others as allies.
// Prefabs (heroes, allies, a zombie) are built as the level's assets.
public abstract class LevelTest : GameTest
{
	protected StarterRegularLevel starter;
	protected EnemyHandlerNew enemyHandler;
	protected InterfaceManager hud;
	protected LFHandler levelEnd;
	protected GameObject potionButton, padLimit;

	protected const int Ground = 9, Players = 10, Enemy = 11;
	// The layer of enemies' flying attacks, which the project keeps from meeting each other.
	protected const int EnemyShots = 12;

	// Loads the level scene with its regular starter, which spawns the party and the waves.
	protected void LoadLevel(int hero, int minEnemies = 2, string levelName = "Level-School")
	{
		LoadScene(hero, levelName);
		BuildStarter(minEnemies);
	}

	// Starts the game with the hero saved as chosen, loads the scene and builds what every level
	// scene holds besides its starter.
	protected void LoadScene(int hero, string levelName)
	{
		PlayerPrefs.SetInt("teste8", 1);
		PlayerPrefs.SetInt("selectedCharacter", hero);
		StartGame();
		Application.LoadLevel(levelName);
		PlayerLoop.Frame(0.01f);
		Physics.IgnoreLayerCollision(EnemyShots, EnemyShots);
		Build("Main Camera", go => {
			go.tag = "MainCamera";
			go.AddComponent<Camera>();
			go.AddComponent<CameraSmoothFollow>();
			go.transform.position = new Vector3(0, 20, -15);
		});
		Build("Ground", go => {
			go.layer = Ground;
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.center = new Vector3(0, -0.5f, 0);
			box.size = new Vector3(400, 1, 400);
		});
		BuildGui();
		BuildHud();
		Build("FloatingText", go => {
			FloatingCombatHandler h = go.AddComponent<FloatingCombatHandler>();
			h.floatingTextEnemies = NumberPrefab("EnemyNumber");
			h.floatingTextAllies = NumberPrefab("AllyNumber");
			h.floatingTextHeals = NumberPrefab("HealNumber");
		});
		Build("LevelEnd", go => {
			levelEnd = go.AddComponent<LFHandler>();
			levelEnd.missionPrefab = Prefab("Mission", p => Wire(p.AddComponent<MissionInfo>()));
			levelEnd.tweenTime = 0.5f;
			LevelEndParts(levelEnd);
			Wire(levelEnd);
		});
	}

	// A projectile's body on the enemy shots' layer: a small ball moved by its rigidbody.
	protected static T Missile<T>(GameObject p) where T : MissileProjectileTemplate
	{
		p.layer = EnemyShots;
		p.AddComponent<Rigidbody>();
		p.AddComponent<SphereCollider>().radius = 0.3f;
		return p.AddComponent<T>();
	}

	// Parts of the level end screen that a test class gives before the rest are wired plainly.
	protected virtual void LevelEndParts(LFHandler lf) { }

	void BuildStarter(int minEnemies)
	{
		Build("Starter", go => {
			starter = go.AddComponent<StarterRegularLevel>();
			starter.dantePlayer = HeroPrefab(0);
			starter.wyattPlayer = HeroPrefab(1);
			starter.lylePlayer = HeroPrefab(2);
			starter.danteNPC = AllyPrefab(0);
			starter.wyattNPC = AllyPrefab(1);
			starter.lyleNPC = AllyPrefab(2);
			starter.playerSpawn = Point(go, "PlayerSpawn", new Vector3(0, 1, 0));
			starter.minionSpawn = new Transform[] { Point(go, "AllySpawn0", new Vector3(-3, 1, -2)), Point(go, "AllySpawn1", new Vector3(3, 1, -2)) };

			enemyHandler = go.AddComponent<EnemyHandlerNew>();
			enemyHandler.minEnemies = minEnemies;
			enemyHandler.respawnAreas = new GameObject("SpawnAreas");
			enemyHandler.respawnAreas.transform.parent = go.transform;
			Point(enemyHandler.respawnAreas, "Spawn0", new Vector3(-12, 1, 12));
			Point(enemyHandler.respawnAreas, "Spawn1", new Vector3(12, 1, 12));
			enemyHandler.possibleEnemyTypes = new GameObject[] { ZombiePrefab() };
			enemyHandler.spawnCheckerPrefab = Prefab("SpawnChecker", p => {
				p.AddComponent<Rigidbody>().isKinematic = true;
				p.AddComponent<SphereCollider>().isTrigger = true;
				p.AddComponent<EnemySpawnChecker>();
			});
		});
	}

	protected static Transform Point(GameObject parent, string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.position = position;
		return go.transform;
	}

	// The GUI camera looks down its z axis at the pad area, which covers the lower left of the
	// screen (touches at x < 480, y < 320 of the 960 x 640 screen).
	void BuildGui()
	{
		Build("GUICamera", go => {
			Camera cam = go.AddComponent<Camera>();
			cam.orthographic = true;
			go.transform.position = new Vector3(0, 0, -10);
			InputMovementController pad = go.AddComponent<InputMovementController>();
			pad.movementPad = Child<UISprite>(go, "Pad").transform;
			pad.movementPadBackground = Child<UISprite>(go, "PadBackground").transform;
		});
		padLimit = Build("PadLimit", go => {
			go.layer = LayerMask.NameToLayer("GUILayer");
			go.tag = "PadLimit";
			go.transform.position = new Vector3(-0.75f, -0.5f, 0);
			go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1, 0.1f);
		});
	}

	void BuildHud()
	{
		Build("HUD", go => {
			hud = go.AddComponent<InterfaceManager>();
			hud.tweenTime = 0.5f;
			hud.skillButtons = new GameObject[5];
			hud.skillHighlights = new GameObject[5];
			for (int i = 0; i < 5; i++) {
				hud.skillButtons[i] = Child<UISprite>(go, "Skill" + i).gameObject;
				hud.skillButtons[i].AddComponent<BoxCollider>();
				hud.skillButtons[i].AddComponent<SpellButtonHandler>().spellIndex = i;
				hud.skillHighlights[i] = Child<UISprite>(go, "Highlight" + i).gameObject;
			}
			hud.skillLockers = new UISprite[4];
			hud.skillProgress = new UISprite[4];
			Wire(hud);
			potionButton = Child<UISprite>(go, "Potion").gameObject;
			potionButton.AddComponent<PotionButtonHandler>();
		});
	}

	static GameObject NumberPrefab(string name)
	{
		return Prefab(name, p => {
			p.AddComponent<GUIText>();
			p.AddComponent<FloatingCombat>();
			p.AddComponent<FloatingCombatText>();
			p.AddComponent<FloatingCombatMotion>();
		});
	}

	// The parts every fighting unit has: a body, feet that feel the ground and a model.
	protected static void Body(GameObject go, int layer)
	{
		go.layer = layer;
		go.AddComponent<Rigidbody>();
		go.AddComponent<CapsuleCollider>();
		GameObject feet = Child<GroundChecker>(go, "GroundChecker").gameObject;
		feet.transform.localPosition = new Vector3(0, -1, 0);
		SphereCollider sole = feet.AddComponent<SphereCollider>();
		sole.isTrigger = true;
		sole.radius = 0.2f;
		Child<Animation>(go, "Model");
	}

	protected static Transform Part(GameObject go, string name, Vector3 local)
	{
		Transform t = new GameObject(name).transform;
		t.parent = go.transform;
		t.localPosition = local;
		return t;
	}

	protected static GameObject HeroPrefab(int hero)
	{
		return Prefab("Hero" + hero, go => {
			Body(go, Players);
			go.AddComponent<CharacterStatusHandler>();
			CharacterHandler h = go.AddComponent<CharacterHandler>();
			h.movementSpeed = 6;
			h.movingTransform = Part(go, "Moving", Vector3.zero);
			h.torsoTransform = Part(h.movingTransform.gameObject, "Torso", Vector3.zero);
			h.placeholderDamageFront = Part(go, "DamageFront", new Vector3(0, 0, 1.5f));
			h.placeholderDamageFrontGround = Part(go, "DamageFrontGround", new Vector3(0, -1, 1.5f));
			h.placeholderSpellHand = Part(go, "SpellHand", new Vector3(0.3f, 0.5f, 0.9f));
			h.placeholderFrontDirection = Part(go, "FrontDirection", new Vector3(0, 0, 5));
			h.damageCollider = Part(go, "DamageCollider", new Vector3(0, 0, 1.5f)).gameObject;
			h.damageCollider.layer = Players;
			h.damageCollider.AddComponent<DamageDealer>().skillName = "Slash";
			Wire(h);
			Wire(go.AddComponent<PlayerHealthHandler>());
			if (hero == 2) Wire(go.AddComponent<LyleParticleController>());
		});
	}

	protected static GameObject AllyPrefab(int hero)
	{
		return Prefab("Ally" + hero, go => {
			Body(go, Players);
			go.AddComponent<StatusHandler>();
			Child<NPCEnemyFinder>(go, "EnemyFinder");
			NPCHealthHandler health = go.AddComponent<NPCHealthHandler>();
			health.npcIndex = hero;
			Wire(health);
			NPCBasicStateMachine ally;
			if (hero == 0) {
				NPCDanteStateMachine dante = go.AddComponent<NPCDanteStateMachine>();
				dante.placeholderDamageFront = Part(go, "DamageFront", new Vector3(0, 0, 1.5f));
				dante.damageDealerPrefab = Prefab("AllySlash", p => { p.layer = Players; p.AddComponent<DamageDealer>(); });
				dante.autoAttackDamage = 20;
				dante.autoAttackRadius = 1.5f;
				dante.distanceBeforeRetreat = 30;
				Wire(go.AddComponent<NPCDanteAnimator>());
				ally = dante;
			} else if (hero == 1) {
				NPCWyattStateMachine wyatt = go.AddComponent<NPCWyattStateMachine>();
				wyatt.placeholderShotPosition = Part(go, "ShotPosition", new Vector3(0.3f, 0.5f, 0.9f));
				wyatt.autoAttackPrefab = (GameObject)Resources.Load("Skills/Autoshot");
				wyatt.autoAttackDamage = 10;
				wyatt.autoAttackSpeed = 30;
				Wire(go.AddComponent<NPCWyattAnimator>());
				ally = wyatt;
			} else {
				Wire(go.AddComponent<LyleParticleController>());
				NPCLyleStateMachine lyle = go.AddComponent<NPCLyleStateMachine>();
				lyle.placeholderSpellPosition = Part(go, "SpellPosition", new Vector3(0.3f, 0.5f, 0.9f));
				lyle.autoAttackPrefab = (GameObject)Resources.Load("Skills/Fireball");
				lyle.autoAttackDamage = 10;
				lyle.autoAttackSpeed = 20;
				Wire(go.AddComponent<NPCLyleAnimator>());
				ally = lyle;
			}
			ally.attackRange = hero == 0 ? 2 : 12;
			ally.movementSpeed = 5;
			ally.minDistanceToPlayer = 4;
			Wire(ally, 1);
		});
	}

	// The parts every mob has besides its attacks: body, finder, status, health, animator.
	protected static void Mob<TMachine, TAnimator>(GameObject go, float health, System.Action<TMachine> attacks)
		where TMachine : MobStateMachine where TAnimator : MobAnimator
	{
		Body(go, Enemy);
		go.AddComponent<StatusHandler>();
		Child<MobEnemyFinder>(go, "EnemyFinder");
		TMachine mob = go.AddComponent<TMachine>();
		mob.sightRange = 15;
		mob.movementSpeed = 4;
		mob.actionRange = 2;
		mob.goldValue = 7;
		mob.experienceValue = 3;
		mob.dissolvingRenderer = Child<Renderer>(go, "Dissolving").gameObject;
		attacks(mob);
		Wire(mob, 1);
		Wire(go.AddComponent<TAnimator>());
		MobHealthHandler h = go.AddComponent<MobHealthHandler>();
		h.mobHealth = health;
		Wire(h);
	}

	protected static GameObject ZombiePrefab()
	{
		return Prefab("Zombie", go => Mob<MobZombieStateMachine, MobZombieAnimator>(go, 40, zombie => {
			zombie.sightRange = 60;
			zombie.goldValue = 10;
			zombie.experienceValue = 5;
			zombie.placeholderDamageFront = Part(go, "DamageFront", new Vector3(0, 0, 1.5f));
			zombie.placeholderBitePos = Part(go, "BitePos", new Vector3(0, 0, 1.5f));
			zombie.damageDealer = Prefab("ZombieSlash", p => { p.layer = Enemy; p.AddComponent<DamageDealer>(); });
			zombie.attackLightDamage = 10;
			zombie.attackLightRadius = 1.5f;
			zombie.attackHeavyDamage = 20;
			zombie.attackHeavyRadius = 1.5f;
			zombie.attackHeavyCooldown = 3;
		}));
	}

	// The hero that the starter spawned.
	protected static CharacterHandler Hero { get { return CharacterHandler.Instance; } }

	// What the engine does when a spawned mob's appear animation reaches its event.
	protected static void FadeInMobs()
	{
		foreach (MobStateMachine mob in GameObject.Find(ObjectName.unitHolder).GetComponentsInChildren<MobStateMachine>())
			mob.SendMessage("StartFadeIn");
	}
}
