/*
 * Drives a level's pause panel through xUnit tests. OpenLevel loads the school level and builds
 * its music and sound sources and the pause panel in the scene. Every panel button is wired
 * through Button, so Press can click it by its message. Each test presses buttons and advances
 * time with Run, then asserts on the time scale, both volumes, the slide positions, sprite alphas
 * and mission rows. OpenLevel must run first because it fills every field the assertions read. It
 * also saves the PlayerPrefs before StartGame and the level load.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The pause panel of a level (PauseHandler): pausing stops time, lowers the sound and slides the
// panel and the mission list in; its buttons retry the level, go home and mute the sound.
public class PauseTests : GameTest
{
	/// <summary>
	/// The tests expect the sound at exactly this value while paused and the music at a tenth of
	/// it, so 0.3 gives 0.03.
	/// </summary>
	const float PausedVolume = 0.3f;

	PauseHandler pause;
	AudioSource music, sound;
	/// <summary>
	/// Three rows for the panel to fill; the first test opens with two active missions, so the
	/// third row shows the empty slot.
	/// </summary>
	readonly MissionInfo[] rows = new MissionInfo[3];
	/// <summary>
	/// Maps each button's message to its object so Press can find it; a repeated message overwrites
	/// the earlier entry.
	/// </summary>
	readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

	/// <summary>
	/// Creates a child button named after its message; target is the object the message goes to,
	/// which is always the panel itself in OpenLevel.
	/// </summary>
	GameObject Button(GameObject parent, string message, GameObject target)
	{
		GenericButtonBehaviour button = Child<GenericButtonBehaviour>(parent, message);
		button.message = message;
		button.targetObject = target;
		buttons[message] = button.gameObject;
		return button.gameObject;
	}

	/// <summary>
	/// A named marker child at local height y; the panel's slides run between pairs of these, such
	/// as 500 and 0 for the menu.
	/// </summary>
	static Transform Point(GameObject parent, string name, float y)
	{
		Transform t = Child<Transform>(parent, name);
		t.localPosition = new Vector3(0, y, 0);
		return t;
	}

	// Loads the level with these missions saved as active; the scene holds its music, a sound
	// and the pause panel (the parts of the level that pausing touches).
	void OpenLevel(params string[] active)
	{
		PlayerPrefs.SetInt("teste8", 1);
		foreach (string id in active)
			PlayerPrefs.SetInt(id + "Active", 1);
		StartGame();
		Application.LoadLevel("Level-School");
		PlayerLoop.Frame(0.01f);
		Build("Music", go => {
			music = go.AddComponent<AudioSource>();
			go.AddComponent<MusicListener>();
		});
		Build("Sound", go => {
			sound = go.AddComponent<AudioSource>();
			go.AddComponent<SFXListener>();
		});
		Build("PausePanel", go => {
			pause = go.AddComponent<PauseHandler>();
			pause.pausedVolume = PausedVolume;
			GameObject toggle = Button(go, "PauseGame", go);
			pause.pauseButton = Child<UISprite>(toggle, "PauseIcon");
			pause.playButton = Child<UISprite>(toggle, "PlayIcon");
			// The play icon starts invisible; pausing is expected to raise it to alpha 1 and drop
			// the pause icon to 0.
			pause.playButton.color = new Color(1, 1, 1, 0);
			pause.pauseFade = Child<UISprite>(go, "Fade");
			pause.pauseObject = new GameObject("PauseMenu");
			pause.pauseObject.transform.parent = go.transform;
			// The menu starts at InitialPos (500) and is expected at FinalPos (0) once paused.
			pause.pauseObject.transform.localPosition = new Vector3(0, 500, 0);
			pause.initialPos = Point(go, "InitialPos", 500);
			pause.finalPos = Point(go, "FinalPos", 0);
			Button(pause.pauseObject, "RetryButton", go);
			Button(pause.pauseObject, "HomeButton", go);
			pause.musicMuted = Child<UISprite>(Button(pause.pauseObject, "MusicButton", go), "Muted");
			pause.sfxMuted = Child<UISprite>(Button(pause.pauseObject, "SFXButton", go), "Muted");
			pause.missionsWindow = new GameObject("Missions");
			pause.missionsWindow.transform.parent = go.transform;
			// The missions window starts at the bottom marker (-400) and is expected at the top
			// one (-100) once paused.
			pause.missionsWindow.transform.localPosition = new Vector3(0, -400, 0);
			pause.missionsWindowTopPos = Point(go, "MissionsTop", -100);
			pause.missionsWindowBotPos = Point(go, "MissionsBot", -400);
			for (int i = 0; i < rows.Length; i++)
				rows[i] = MissionTests.BuildMissionRow("Mission" + i, pause.missionsWindow.transform);
			pause.missions = rows;
			pause.blackFadePanel = Child<UIPanel>(go, "BlackFade");
			pause.blackFadePanel.alpha = 0;
			pause.blackFadeObject = pause.blackFadePanel.gameObject;
			// The black fade starts transparent and inactive.
			pause.blackFadeObject.SetActive(false);
		});
		// Lets every component start and update before a test presses anything.
		Run(0.1f);
	}

	/// <summary>
	/// Throws KeyNotFoundException for a message that OpenLevel never built.
	/// </summary>
	void Press(string message) { Click(buttons[message]); }

	[Fact]
	public void PausingStopsTimeLowersTheSoundAndListsTheMissionsAndPressingAgainResumes()
	{
		// Gold200 sits in the second row and reads 0/200 here; the 150 collected below must read
		// 150/200 once paused, so pausing refreshes the list.
		OpenLevel("Potions1", "Gold200");
		Assert.Equal("0/200", rows[1].missionProgression.text);
		// Gold picked up in the level.
		GlobalStats.MoneyAcquired(150);

		Press("PauseGame");
		Assert.True(pause.Paused);
		Assert.Equal(0f, Time.timeScale);
		// 0.6 s is enough for the slides and fades to finish while the time scale is 0.
		Run(0.6f);
		// Music drops to a tenth of the paused volume (0.3 × 0.1 = 0.03) while the sound keeps the
		// full 0.3, compared to three decimals.
		Assert.Equal(PausedVolume * 0.1f, music.volume, 3);
		Assert.Equal(PausedVolume, sound.volume, 3);
		Assert.Equal(Vector3.zero, pause.pauseObject.transform.localPosition);
		Assert.Equal(1f, pause.playButton.color.a);
		Assert.Equal(0f, pause.pauseButton.color.a);
		Assert.Equal(1f, pause.pauseFade.color.a);
		Assert.True(pause.missionsWindow.activeSelf);
		Assert.Equal(-100f, pause.missionsWindow.transform.localPosition.y);

		// The active missions with their progress and stars; the empty slot says so.
		Assert.Equal("Potions1", rows[0].missionIcon.spriteName);
		Assert.Equal("Buy a potion (Shop)", rows[0].missionDescription.text);
		Assert.Equal("0/1", rows[0].missionProgression.text);
		Assert.Equal("150/200", rows[1].missionProgression.text);
		// 150 of 200 lights the second star but not the third, and the row is not marked
		// completed.
		Assert.True(rows[1].missionStars[1].activeSelf);
		Assert.False(rows[1].missionStars[2].activeSelf);
		Assert.False(rows[1].missionCompleted.gameObject.activeSelf);
		// The third row has no mission, so it shows the free-slot icon, empty progress and no
		// stars.
		Assert.Equal("Nomoremissions", rows[2].missionIcon.spriteName);
		Assert.Equal("", rows[2].missionProgression.text);
		Assert.False(rows[2].missionStars[0].activeSelf);

		Press("PauseGame");
		Assert.False(pause.Paused);
		Assert.Equal(1f, Time.timeScale);
		Run(0.6f);
		// On resume the music returns to 0.1, not 1, while the sound goes back to 1.
		Assert.Equal(0.1f, music.volume, 3);
		Assert.Equal(1f, sound.volume, 3);
		Assert.Equal(500f, pause.pauseObject.transform.localPosition.y);
		Assert.Equal(0f, pause.playButton.color.a);
		Assert.False(pause.pauseFade.gameObject.activeSelf);
		Assert.False(pause.missionsWindow.activeSelf);
		Assert.Equal(-400f, pause.missionsWindow.transform.localPosition.y);
	}

	[Theory]
	[InlineData("RetryButton", "Level-School")]
	[InlineData("HomeButton", "0.1 - Menu")]
	public void RetryReloadsTheLevelAndHomeLoadsTheMenuOnceTheScreenIsBlack(string button, string scene)
	{
		OpenLevel();
		// A non-zero value, so the test can see leaving the level reset it to 0.
		GlobalProgress.menuToActivate = 3;
		Press("PauseGame");
		Run(0.6f);
		Press(button);
		// Halfway through the 0.6 s the panel still exists and the music is already silent; after
		// the rest the scene has changed.
		Run(0.3f);
		Assert.True(pause != null);
		Assert.Equal(0f, music.volume, 3);
		Run(0.3f);
		// Unity's overloaded == reports a destroyed component as null, which shows the panel went
		// away with the old scene.
		Assert.True(pause == null);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(0, GlobalProgress.menuToActivate);
		Assert.True(GlobalProgress.displayLoading);
	}

	[Fact]
	public void MusicAndSfxButtonsMuteAndUnmuteAndAMutedChannelStaysSilentThroughPauseAndResume()
	{
		// Saved before the level opens, so the SFX Muted sprite shows from the start and pausing
		// keeps the sound at 0.
		PlayerPrefs.SetInt("sfxMuted", 1);
		OpenLevel();
		Assert.Equal(1f, pause.sfxMuted.color.a);
		Assert.Equal(0f, pause.musicMuted.color.a);
		Press("PauseGame");
		Run(0.3f);
		Assert.Equal(0f, sound.volume);
		Assert.Equal(PausedVolume * 0.1f, music.volume, 3);

		// Unmuted while paused, the sound comes back at the paused volume.
		Press("MusicButton");
		Press("SFXButton");
		Run(0.3f);
		Assert.True(SoundHandler.Instance.MusicMuted);
		Assert.Equal(1, PlayerPrefs.GetInt("musicMuted", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("sfxMuted", 1));
		Assert.Equal(1f, pause.musicMuted.color.a);
		Assert.Equal(0f, pause.sfxMuted.color.a);
		Assert.Equal(0f, music.volume);
		Assert.Equal(PausedVolume, sound.volume, 3);

		// Resuming brings the unmuted sound to 1 while the muted music stays at 0.
		Press("PauseGame");
		Run(0.3f);
		Assert.Equal(0f, music.volume);
		Assert.Equal(1f, sound.volume, 3);
	}
}
