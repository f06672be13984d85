/*
 * Tests the game's start sequence: the intro's logo fade and menu request, the first-start
 * language choice, restoring saved progress, the one-time wipe of storage without the marker, and
 * the scene-load block. Each test drives simulated time with Run, and Restart followed by
 * StartGame stands for a relaunch of the game.
 */
using UnityEngine;
using Xunit;

// The start (intro scene) and the saved progress it loads.
public class StartTests : GameTest
{
	IntroHandler intro;

	/// <summary>
	/// Starts the game, then builds an IntroHandler whose sprites and label come from named
	/// children, and keeps it in intro for the assertions.
	/// </summary>
	void StartIntro()
	{
		StartGame();
		Build("IntroHandler", go => {
			intro = go.AddComponent<IntroHandler>();
			intro.fhLogo = Child<UISprite>(go, "FHLogo");
			intro.obdalinLogo = Child<UISprite>(go, "ObdalinLogo");
			intro.label = Child<UILabel>(go, "Label");
			intro.loadingSprite = Child<UISprite>(go, "Loading");
		});
	}

	[Fact]
	public void IntroFadesTheLogosAndRequestsTheMenuOnce()
	{
		StartIntro();
		Assert.Equal(0f, intro.fhLogo.color.a);
		// Timing: at 1.1s the first logo is fully shown, and at 3.2s the second is faded out but
		// no level is loaded yet. The menu loads by 3.7s and, with no tutorial played, asks for
		// menu 4.
		Run(1.1f);
		Assert.Equal(1f, intro.fhLogo.color.a, 2);
		Run(2.1f);
		Assert.Equal(0f, intro.obdalinLogo.color.a, 2);
		Assert.Equal("", Application.loadedLevelName);

		Run(0.5f);
		Assert.Equal("0.1 - Menu", Application.loadedLevelName);
		Assert.Equal(4, GlobalProgress.menuToActivate);
	}

	[Fact]
	public void IntroOpensTheMainMenuOnceTheTutorialWasPlayed()
	{
		// With both keys stored before the start, the intro asks for menu 0 instead of 4.
		PlayerPrefs.SetInt("teste8", 1);
		PlayerPrefs.SetInt("playedTutorial", 1);
		StartIntro();
		Run(4f);
		Assert.Equal(0, GlobalProgress.menuToActivate);
	}

	[Fact]
	public void FirstStartTakesTheSystemLanguageAndKeepsIt()
	{
		Application.systemLanguage = SystemLanguage.Spanish;
		StartGame();
		Assert.Equal("es", LanguageDictionary.currentLanguage);

		// After the relaunch, the language saved on the first start wins over the new system
		// language.
		Restart();
		Application.systemLanguage = SystemLanguage.French;
		StartGame();
		Assert.Equal("es", LanguageDictionary.currentLanguage);
	}

	[Fact]
	public void AnUnlistedSystemLanguageGivesEnglish()
	{
		Application.systemLanguage = SystemLanguage.German;
		StartGame();
		// German is not one of the mapped languages, so "en" is stored.
		Assert.Equal("en", PlayerPrefs.GetString("language", ""));
	}

	[Fact]
	public void SavedProgressComesBackOnTheNextStart()
	{
		StartGame();
		PlayerPrefs.SetInt("selectedCharacter", 2);
		PlayerPrefs.SetInt("characterSelected", 1);
		PlayerPrefs.SetInt("availablePotions", 7);
		PlayerPrefs.SetInt("playerLevel", 4);
		PlayerPrefs.SetInt("equippedWeapon2", 3);
		PlayerPrefs.SetInt("equippedHelmet2", 5);
		PlayerPrefs.SetInt("lw03", 1);
		SoundHandler.Instance.MusicMuted = true;
		GlobalStats.danteKills = 12;
		// The scene change saves the progress, including the values set outside PlayerPrefs.
		SoundHandler.Instance.StartCoroutine(SceneChanger.ChangeScene("0.1 - Menu"));

		Restart();
		StartGame();
		Assert.Equal(2, PlayerStats.selectedCharacter);
		Assert.True(PlayerStats.characterSelected);
		Assert.Equal(7, PlayerStats.availablePotions);
		Assert.Equal(4, PlayerStats.playerLevel);
		Assert.Equal(3, PlayerStats.equippedWeapon[2]);
		Assert.Equal(5, PlayerStats.equippedHelmet[2]);
		Assert.True(DataStore.Instance.weaponsList[2].weaponList[2].bought);
		Assert.False(DataStore.Instance.weaponsList[2].weaponList[1].bought);
		Assert.True(SoundHandler.Instance.MusicMuted);
		Assert.False(SoundHandler.Instance.SFXMuted);
		Assert.Equal(12, GlobalStats.danteKills);
		Assert.Equal(new[] { "Fireball", "Frostbolt", "Chainlightning", "Flamewave", "Rainoffire" }, PlayerStats.equippedSkills);
	}

	[Fact]
	public void StorageWithoutTheMarkerIsWipedOnce()
	{
		PlayerPrefs.SetInt("availablePotions", 9);
		StartGame();
		// The first start finds no marker, wipes the stored 9 and falls back to 5. The second
		// start keeps 9 because the marker now exists.
		Assert.Equal(5, PlayerStats.availablePotions);

		PlayerPrefs.SetInt("availablePotions", 9);
		Restart();
		StartGame();
		Assert.Equal(9, PlayerStats.availablePotions);
	}

	[Fact]
	public void ASceneLoadSavesAndIsBlockedUntilTheNextStarterRuns()
	{
		StartGame();
		MonoBehaviour runner = SoundHandler.Instance;
		runner.StartCoroutine(SceneChanger.ChangeScene("Level"));
		Run(0.1f);
		// This load comes while the first one still blocks, so it is ignored and "Level" stays
		// loaded.
		runner.StartCoroutine(SceneChanger.ChangeScene("Other"));
		Run(0.1f);
		Assert.Equal("Level", Application.loadedLevelName);

		// The next scene's starter lifts the block; a load by index reloads the same scene.
		new GameObject("StarterMenu").AddComponent<StarterMenu>();
		PlayerStats.skillUse[1] = 2.5f;
		runner.StartCoroutine(SceneChanger.ChangeScene(Application.loadedLevel));
		Run(0.1f);
		Assert.Equal("Level", Application.loadedLevelName);
		// The reload saves skillUse[1] under the key "skillUse1".
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("skillUse1", 0));
	}
}
