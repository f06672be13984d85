/*
 * Moves player progress between PlayerPrefs and the static PlayerStats, GlobalStats and
 * GlobalProgress fields. Load reads every value with a fresh-save default and picks a language on
 * first launch. It reads weapon and sound data through DataStore.Instance and
 * SoundHandler.Instance, so both must exist before it runs; DataStore.Awake calls it. LoadMissions
 * fills the mission list separately, Save writes back the counters and flushes them, and DeleteAll
 * wipes the store so DataStore's first-run path runs again.
 */
using UnityEngine;

public static class SaveGame {
	public static void Load (){
		// A missing marker key reads as 0, so a store without it is wiped and marked, and every
		// read below falls back to its default.
		if(PlayerPrefs.GetInt("teste8") == 0){
			PlayerPrefs.DeleteAll();
			// Set after the wipe so this reset happens only once.
			PlayerPrefs.SetInt("teste8", 1);
		}
		
		// The defaults describe a new player: character 0 not yet confirmed, five potions, no
		// gold, level 1 and no experience.
		PlayerStats.selectedCharacter = PlayerPrefs.GetInt("selectedCharacter", 0);
		PlayerStats.characterSelected = PlayerPrefs.GetInt("characterSelected", 0) == 1 ? true : false;

		PlayerStats.availablePotions = PlayerPrefs.GetInt("availablePotions", 5);

		PlayerStats.gold = PlayerPrefs.GetFloat("gold", 0);
		// The default of 1 stops DataStore.Awake's playerLevel == 0 first-run check from passing
		// again after this load.
		PlayerStats.playerLevel = PlayerPrefs.GetInt("playerLevel", 1);
		PlayerStats.playerExperience = PlayerPrefs.GetFloat("playerExperience", 0);

		// equippedHelmet.Length (3) bounds all five per-character arrays, so they must stay the
		// same length. Keys end in the character index, for example skillUse0 to skillUse2.
		for(int i = 0; i < PlayerStats.equippedHelmet.Length; i++){
			string s = (i).ToString();
			PlayerStats.skillUse[i] = PlayerPrefs.GetFloat("skillUse" + s, 0);
			PlayerStats.equippedHelmet[i] = PlayerPrefs.GetInt("equippedHelmet" + s, 1);
			PlayerStats.equippedWeapon[i] = PlayerPrefs.GetInt("equippedWeapon" + s, 0);
			// With no saved value, character i takes the modifiers of the first weapon in
			// weaponsList[i]. Instance must be set, and weaponsList needs at least three entries
			// that each hold a weapon.
			PlayerStats.damageModifier[i] = PlayerPrefs.GetFloat("damageModifier" + s, DataStore.Instance.weaponsList[i].weaponList[0].damageModifier);
			PlayerStats.healthModifier[i] = PlayerPrefs.GetFloat("healthModifier" + s, DataStore.Instance.weaponsList[i].weaponList[0].healthModifier);
		}

		// Kill, boss, level and purchase counters default to 0, and their key names must match the
		// ones Save writes.
		GlobalStats.danteKills = PlayerPrefs.GetInt("danteKills", 0);
		GlobalStats.lyleKills = PlayerPrefs.GetInt("lyleKills", 0);
		GlobalStats.wyattKills = PlayerPrefs.GetInt("wyattKills", 0);

		GlobalStats.slashKills = PlayerPrefs.GetInt("slashKills", 0);
		GlobalStats.groundBashKills = PlayerPrefs.GetInt("groundBashKills", 0);
		GlobalStats.smashingTornadoKills = PlayerPrefs.GetInt("smashingTornadoKills", 0);
		GlobalStats.earthquakeKills = PlayerPrefs.GetInt("earthquakeKills", 0);

		GlobalStats.fireballKills = PlayerPrefs.GetInt("fireballKills", 0);
		GlobalStats.frostboltKills = PlayerPrefs.GetInt("frostboltKills", 0);
		GlobalStats.chainLightningKills = PlayerPrefs.GetInt("chainLightningKills", 0);
		GlobalStats.flamewaveKills = PlayerPrefs.GetInt("flamewaveKills", 0);
		GlobalStats.rainOfFireKills = PlayerPrefs.GetInt("rainOfFireKills", 0);

		GlobalStats.autoShotKills = PlayerPrefs.GetInt("autoShotKills", 0);
		GlobalStats.multiShotKills = PlayerPrefs.GetInt("multiShotKills", 0);
		GlobalStats.rocketLauncherKills = PlayerPrefs.GetInt("rocketLauncherKills", 0);
		GlobalStats.mineLauncherKills = PlayerPrefs.GetInt("mineLauncherKills", 0);
		GlobalStats.grenadeKills = PlayerPrefs.GetInt("grenadeKills", 0);

		GlobalStats.babyDragonKills = PlayerPrefs.GetInt("babyDragonKills", 0);
		GlobalStats.bearsKills = PlayerPrefs.GetInt("bearsKills", 0);
		GlobalStats.mageKills = PlayerPrefs.GetInt("mageKills", 0);
		GlobalStats.plantKills = PlayerPrefs.GetInt("plantKills", 0);
		GlobalStats.trollKills = PlayerPrefs.GetInt("trollKills", 0);
		GlobalStats.vomitTrollKills = PlayerPrefs.GetInt("vomitTrollKills", 0);
		GlobalStats.zombieKills = PlayerPrefs.GetInt("zombieKills", 0);

		GlobalStats.bossDragonKillsDante = PlayerPrefs.GetInt("bossDragonKillsDante", 0);
		GlobalStats.bossDragonKillsLyle = PlayerPrefs.GetInt("bossDragonKillsLyle", 0);
		GlobalStats.bossDragonKillsWyatt = PlayerPrefs.GetInt("bossDragonKillsWyatt", 0);

		GlobalStats.bossBountyHunterKillsDante = PlayerPrefs.GetInt("bossBountyHunterKillsDante", 0);
		GlobalStats.bossBountyHunterKillsWyatt = PlayerPrefs.GetInt("bossBountyHunterKillsWyatt", 0);
		GlobalStats.bossBountyHunterKillsLyle = PlayerPrefs.GetInt("bossBountyHunterKillsLyle", 0);

		GlobalStats.bossMedusaKillsDante = PlayerPrefs.GetInt("bossMedusaKillsDante", 0);
		GlobalStats.bossMedusaKillsWyatt = PlayerPrefs.GetInt("bossMedusaKillsWyatt", 0);
		GlobalStats.bossMedusaKillsLyle = PlayerPrefs.GetInt("bossMedusaKillsLyle", 0);

		GlobalStats.bossDragonKills = PlayerPrefs.GetInt("bossDragonKills", 0);
		GlobalStats.bossBountyHunterKills = PlayerPrefs.GetInt("bossBountyHunterKills", 0);
		GlobalStats.bossMedusaKills = PlayerPrefs.GetInt("bossMedusaKills", 0);

		GlobalStats.levelsPlayedDante = PlayerPrefs.GetInt("levelsPlayedDante", 0);
		GlobalStats.levelsPlayedLyle = PlayerPrefs.GetInt("levelsPlayedLyle", 0);
		GlobalStats.levelsPlayedWyatt = PlayerPrefs.GetInt("levelsPlayedWyatt", 0);

		// Booleans are stored as 1 or 0, and any other stored number reads as false.
		GlobalStats.lastLevelWon = PlayerPrefs.GetInt("lastLevelWon", 0) == 1 ? true : false;
		GlobalStats.levelsWonInARoll = PlayerPrefs.GetInt("levelsWonInARoll", 0);
		GlobalStats.levelsWon = PlayerPrefs.GetInt("levelsWon", 0);
		GlobalStats.schoolLevelWon = PlayerPrefs.GetInt("schoolLevelWon", 0);
		GlobalStats.hqLevelWon = PlayerPrefs.GetInt("hqLevelWon", 0);
		GlobalStats.forestLevelWon = PlayerPrefs.GetInt("forestLevelWon", 0);

		GlobalStats.levelUps = PlayerPrefs.GetInt("levelUps", 0);

		GlobalStats.weaponsBought = PlayerPrefs.GetInt("weaponsBought", 0);
		GlobalStats.potionsBought = PlayerPrefs.GetInt("potionsBought", 0);
		GlobalStats.hatsEquipped = PlayerPrefs.GetInt("hatsEquipped", 0);
		GlobalStats.moneyAcquired = PlayerPrefs.GetInt("moneyAcquired", 0);

		GlobalProgress.alreadyPlayed = PlayerPrefs.GetInt("alreadyPlayed", 0) == 1 ? true : false;
		GlobalProgress.lastSelectedLevel = PlayerPrefs.GetInt("lastSelectedLevel", 0);
		// Reads as an empty string when no next level has been stored.
		GlobalProgress.nextLevelName = PlayerPrefs.GetString("nextLevelName", string.Empty);
		GlobalProgress.levelSelected = PlayerPrefs.GetInt("levelSelected", 0) == 1 ? true : false;
		// Uses the key gplevelsWon so it stays apart from GlobalStats.levelsWon, which is stored
		// under levelsWon.
		GlobalProgress.levelsWon = PlayerPrefs.GetInt("gplevelsWon", 0);
		GlobalProgress.bossOrder = PlayerPrefs.GetInt("bossOrder", 0);
		GlobalProgress.playedTutorial = PlayerPrefs.GetInt("playedTutorial", 0) == 1 ? true : false;

		// Runs only until alreadyPlayed is stored as 1. The device language picks a language code,
		// and any language not listed gets en.
		if(!GlobalProgress.alreadyPlayed){
			SystemLanguage language = Application.systemLanguage;
			if(language == SystemLanguage.Portuguese){
				PlayerPrefs.SetString("language", "ptbr");
			}else if(language == SystemLanguage.Spanish){
				PlayerPrefs.SetString("language", "es");
			}else if(language == SystemLanguage.French){
				PlayerPrefs.SetString("language", "fr");
			}else if(language == SystemLanguage.Italian){
				PlayerPrefs.SetString("language", "it");
			}else if(language == SystemLanguage.Russian){
				PlayerPrefs.SetString("language", "rs");
			}else if(language == SystemLanguage.Turkish){
				PlayerPrefs.SetString("language", "tk");
			}else if(language == SystemLanguage.Arabic){
				PlayerPrefs.SetString("language", "ar");
			}else{
				PlayerPrefs.SetString("language", "en");
			}

			// Marked both in memory and in the store, so later loads use whatever language key is
			// stored instead of detecting again.
			GlobalProgress.alreadyPlayed = true;
			PlayerPrefs.SetInt("alreadyPlayed", 1);
		}
		// Falls back to en if the key is absent.
		LanguageDictionary.SetLanguage(PlayerPrefs.GetString("language", "en"));

		// SoundHandler.Instance must already exist when Load runs.
		SoundHandler.Instance.MusicMuted = PlayerPrefs.GetInt("musicMuted", 0) == 1 ? true : false;
		SoundHandler.Instance.SFXMuted = PlayerPrefs.GetInt("sfxMuted", 0) == 1 ? true : false;

		// j starts at 1, so the first weapon in each list keeps its inspector bought value. Every
		// other weapon counts as bought only if the key named by its weaponName holds 1, so two
		// weapons with the same name share one flag.
		for(int i = 0; i < DataStore.Instance.weaponsList.Length; i++){
			for(int j = 1; j < DataStore.Instance.weaponsList[i].weaponList.Length; j++){
				DataStore.Instance.weaponsList[i].weaponList[j].bought = PlayerPrefs.GetInt(DataStore.Instance.weaponsList[i].weaponList[j].weaponName) == 1 ? true : false;
			}
		}
	}

	/// <summary>
	/// Restores each mission's flags and progress from keys built on its missionId; missionId m1,
	/// for example, reads m1Completed, m1Active and m1Progress. MissionsHandler.Instance must
	/// exist, and Load does not call this.
	/// </summary>
	public static void LoadMissions () {
		for(int i=0; i<MissionsHandler.Instance.missionsList.Length; i++){
			MissionsHandler.Instance.missionsList[i].missionCompleted = PlayerPrefs.GetInt(MissionsHandler.Instance.missionsList[i].missionId + "Completed", 0) == 1 ? true : false;
			MissionsHandler.Instance.missionsList[i].missionActive = PlayerPrefs.GetInt(MissionsHandler.Instance.missionsList[i].missionId + "Active", 0) == 1 ? true : false;
			MissionsHandler.Instance.missionsList[i].missionCurrentProgress = PlayerPrefs.GetInt(MissionsHandler.Instance.missionsList[i].missionId + "Progress", 0);
		}


	}

	/// <summary>
	/// Writes only the skill-use counters and the GlobalStats fields, under the keys Load reads.
	/// Gold, level, equipment and GlobalProgress values are not written here.
	/// </summary>
	public static void Save () {
		// Three passes, one per character.
		for(int i = 0; i < PlayerStats.equippedHelmet.Length; i++){
			string s = (i).ToString();
			PlayerPrefs.SetFloat("skillUse" + s, PlayerStats.skillUse[i]);
		}
		PlayerPrefs.SetInt("danteKills", GlobalStats.danteKills);
		PlayerPrefs.SetInt("lyleKills", GlobalStats.lyleKills);
		PlayerPrefs.SetInt("wyattKills", GlobalStats.wyattKills);
		
		PlayerPrefs.SetInt("slashKills", GlobalStats.slashKills);
		PlayerPrefs.SetInt("groundBashKills", GlobalStats.groundBashKills);
		PlayerPrefs.SetInt("smashingTornadoKills", GlobalStats.smashingTornadoKills);
		PlayerPrefs.SetInt("earthquakeKills", GlobalStats.earthquakeKills);
		
		PlayerPrefs.SetInt("fireballKills", GlobalStats.fireballKills);
		PlayerPrefs.SetInt("frostboltKills", GlobalStats.frostboltKills);
		PlayerPrefs.SetInt("chainLightningKills", GlobalStats.chainLightningKills);
		PlayerPrefs.SetInt("flamewaveKills", GlobalStats.flamewaveKills);
		PlayerPrefs.SetInt("rainOfFireKills", GlobalStats.rainOfFireKills);
		
		PlayerPrefs.SetInt("autoShotKills", GlobalStats.autoShotKills);
		PlayerPrefs.SetInt("multiShotKills", GlobalStats.multiShotKills);
		PlayerPrefs.SetInt("rocketLauncherKills", GlobalStats.rocketLauncherKills);
		PlayerPrefs.SetInt("mineLauncherKills", GlobalStats.mineLauncherKills);
		PlayerPrefs.SetInt("grenadeKills", GlobalStats.grenadeKills);
		
		PlayerPrefs.SetInt("babyDragonKills", GlobalStats.babyDragonKills);
		PlayerPrefs.SetInt("bearsKills", GlobalStats.bearsKills);
		PlayerPrefs.SetInt("mageKills", GlobalStats.mageKills);
		PlayerPrefs.SetInt("plantKills", GlobalStats.plantKills);
		PlayerPrefs.SetInt("trollKills", GlobalStats.trollKills);
		PlayerPrefs.SetInt("vomitTrollKills", GlobalStats.vomitTrollKills);
		PlayerPrefs.SetInt("zombieKills", GlobalStats.zombieKills);
		
		PlayerPrefs.SetInt("bossDragonKillsDante", GlobalStats.bossDragonKillsDante);
		PlayerPrefs.SetInt("bossDragonKillsLyle", GlobalStats.bossDragonKillsLyle);
		PlayerPrefs.SetInt("bossDragonKillsWyatt", GlobalStats.bossDragonKillsWyatt);
		
		PlayerPrefs.SetInt("bossBountyHunterKillsDante", GlobalStats.bossBountyHunterKillsDante);
		PlayerPrefs.SetInt("bossBountyHunterKillsWyatt", GlobalStats.bossBountyHunterKillsWyatt);
		PlayerPrefs.SetInt("bossBountyHunterKillsLyle", GlobalStats.bossBountyHunterKillsLyle);
		
		PlayerPrefs.SetInt("bossMedusaKillsDante", GlobalStats.bossMedusaKillsDante);
		PlayerPrefs.SetInt("bossMedusaKillsWyatt", GlobalStats.bossMedusaKillsWyatt);
		PlayerPrefs.SetInt("bossMedusaKillsLyle", GlobalStats.bossMedusaKillsLyle);
		
		PlayerPrefs.SetInt("bossDragonKills", GlobalStats.bossDragonKills);
		PlayerPrefs.SetInt("bossBountyHunterKills", GlobalStats.bossBountyHunterKills);
		PlayerPrefs.SetInt("bossMedusaKills", GlobalStats.bossMedusaKills);
		
		PlayerPrefs.SetInt("levelsPlayedDante", GlobalStats.levelsPlayedDante);
		PlayerPrefs.SetInt("levelsPlayedLyle", GlobalStats.levelsPlayedLyle);
		PlayerPrefs.SetInt("levelsPlayedWyatt", GlobalStats.levelsPlayedWyatt);
		
		// Stored as 1 or 0 to match Load's == 1 test.
		PlayerPrefs.SetInt("lastLevelWon", GlobalStats.lastLevelWon ? 1 : 0);
		PlayerPrefs.SetInt("levelsWonInARoll", GlobalStats.levelsWonInARoll);
		PlayerPrefs.SetInt("levelsWon", GlobalStats.levelsWon);
		PlayerPrefs.SetInt("schoolLevelWon", GlobalStats.schoolLevelWon);
		PlayerPrefs.SetInt("hqLevelWon", GlobalStats.hqLevelWon);
		PlayerPrefs.SetInt("forestLevelWon", GlobalStats.forestLevelWon);
		
		PlayerPrefs.SetInt("levelUps", GlobalStats.levelUps);
		
		PlayerPrefs.SetInt("weaponsBought", GlobalStats.weaponsBought);
		PlayerPrefs.SetInt("potionsBought", GlobalStats.potionsBought);
		PlayerPrefs.SetInt("hatsEquipped", GlobalStats.hatsEquipped);
		PlayerPrefs.SetInt("moneyAcquired", GlobalStats.moneyAcquired);

		// Flushes the prefs to disk.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Clears every stored key, including the marker Load checks. It also destroys the persistent
	/// DataStore and MissionsHandler objects and sets playerLevel to 0, so the next DataStore.Awake
	/// runs its first-time setup and Load again.
	/// </summary>
	public static void DeleteAll () {
		PlayerPrefs.DeleteAll();
		// Object.Destroy takes effect at the end of the frame, so these objects can still be used
		// for the rest of it.
		Object.Destroy(DataStore.Instance.gameObject);
		Object.Destroy(MissionsHandler.Instance.gameObject);
		PlayerStats.playerLevel = 0;
		GlobalProgress.playedTutorial = false;
	}
}
