/*
 * Builds the level select screen by hand, either under hud 3 of a menu controller or on its own,
 * then sets GlobalProgress, PlayerPrefs and MissionsHandler state and checks what the mission
 * rows, radar and buttons show or do. Pick builds a screen only for the effect the tests rely on:
 * building one chooses GlobalProgress.nextLevelName. The menu and ls fields are reassigned by
 * every OpenLevelSelect, so after Restart a test calls it again before reading them.
 */
using UnityEngine;
using Xunit;

// The level select screen (LSHandler) inside the menu's GenericMenuController: mission rows,
// the radar's pick of the next level, and its buttons.
public class LevelSelectTests : GameTest
{
	GenericMenuController menu;
	LSHandler ls;

	// The menu scene's controller with its five huds; the level select (hud 3) is opened.
	void OpenLevelSelect()
	{
		StartGame();
		// Set before the controller is built so it opens straight on hud 3; MenuTests shows the
		// controller puts this back to -1 once used.
		GlobalProgress.menuToActivate = 3;
		menu = Build("Menu", go => {
			go.AddComponent<UICamera>();
			// Assigned inside the callback too, since ls.menuController below needs the controller
			// before Build returns.
			menu = go.AddComponent<GenericMenuController>();
			menu.fadeTime = 0.5f;
			menu.blackFade = Child<Transform>(go, "BlackFade").gameObject;
			menu.blackFadePanel = menu.blackFade.AddComponent<UIPanel>();
			menu.loadingObject = Child<Transform>(go, "Loading").gameObject;
			menu.mainMenuHolder = Child<Transform>(go, "MainMenu").gameObject;
			menu.shopHolder = Child<Transform>(go, "Shop").gameObject;
			menu.charSelectionHolder = Child<Transform>(go, "CharSelection").gameObject;
			menu.huds = new GenericHudTweener[5];
			for (int i = 0; i < 5; i++) {
				GenericHudTweener hud = menu.huds[i] = Child<GenericHudTweener>(go, "Hud" + i);
				hud.bottomCenter = hud.leftCenter = hud.rightCenter = hud.topCenter = new GameObject[0];
			}
			ls = BuildLevelSelect(menu.huds[3].transform);
			ls.menuController = menu;
		}).GetComponent<GenericMenuController>();
		Run(0.6f);
	}

	static LSHandler BuildLevelSelect(Transform parent)
	{
		LSHandler screen = null;
		Build("LevelSelect", go => {
			screen = go.AddComponent<LSHandler>();
			screen.radarName = Child<UISprite>(go, "RadarName");
			screen.radarDots = new GameObject[3];
			screen.radarDotsBoss = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				screen.radarDots[i] = Child<Transform>(go, "Dot" + i).gameObject;
				screen.radarDotsBoss[i] = Child<Transform>(go, "BossDot" + i).gameObject;
			}
			screen.alarmBoss = new GameObject[] { Child<Transform>(go, "Alarm").gameObject };
			screen.missionsWindow = Child<Transform>(go, "MissionsWindow").gameObject;
			screen.missionsWindowTopPos = Child<Transform>(go, "TopPos");
			// Top at y 200 and bottom at y -100: the mission window test expects the window at
			// -100 after one click and back at 200 after the second.
			screen.missionsWindowTopPos.localPosition = new Vector3(0, 200, 0);
			screen.missionsWindowBotPos = Child<Transform>(go, "BotPos");
			screen.missionsWindowBotPos.localPosition = new Vector3(0, -100, 0);
			screen.missions = new MissionInfo[3];
			for (int i = 0; i < 3; i++)
				screen.missions[i] = MissionTests.BuildMissionRow("Mission" + i, go.transform);
			foreach (string message in new[] { "PlayButton", "HomeButton", "CharacterSelectionButton", "MissionWindowButton" })
				Child<GenericButtonBehaviour>(go, message).message = message;
		}, parent);
		return screen;
	}

	GameObject Button(string name) { return ls.transform.Find(name).gameObject; }

	// The radar's pick when the screen opens with these wins and last level.
	static string Pick(int levelsWon, int lastLevel)
	{
		// Cleared before each draw so the screen picks again rather than showing an earlier
		// choice.
		GlobalProgress.levelSelected = false;
		GlobalProgress.levelsWon = levelsWon;
		GlobalProgress.lastSelectedLevel = lastLevel;
		BuildLevelSelect(null);
		return GlobalProgress.nextLevelName;
	}

	[Fact]
	public void OpeningFillsTheMissionRows()
	{
		StartGame();
		MissionsHandler.Instance.AddMission();
		MissionsHandler.Instance.AddMission();
		GlobalStats.MoneyAcquired(120);
		OpenLevelSelect();

		Assert.Equal(3, MissionsHandler.Instance.ActiveMissions.Count);
		// Row 1 holds the gold mission: 120 of 200 gold acquired shows as 120/200, with stars lit
		// up to index 1 and no completion effect yet.
		MissionInfo gold = ls.missions[1];
		Assert.Equal("Gold200", gold.missionIcon.spriteName);
		Assert.Equal("Earn 200 gold pieces", gold.missionDescription.text);
		Assert.Equal("120/200", gold.missionProgression.text);
		Assert.True(gold.missionStars[1].activeSelf);
		Assert.False(gold.missionStars[2].activeSelf);
		Assert.False(gold.missionCompleted.enableEmission);
		Assert.Equal("Helmets1", ls.missions[2].missionIcon.spriteName);
		Assert.Equal("0/1", ls.missions[2].missionProgression.text);

		// Back after a level that completed all three: the harder Weapons1 lights its third star.
		for (int i = 0; i < 3; i++) {
			MissionsHandler.Instance.CompleteMission(i);
			MissionsHandler.Instance.RemoveActiveMission(MissionsHandler.Instance.missionsList[i].missionId, 1);
		}
		// Turning the screen off and on refills its rows from the missions now active, so the
		// third row becomes Weapons1 with stars lit through index 2.
		ls.gameObject.SetActive(false);
		ls.gameObject.SetActive(true);
		Assert.Equal("Weapons1", ls.missions[2].missionIcon.spriteName);
		Assert.True(ls.missions[2].missionStars[2].activeSelf);
		Assert.False(ls.missions[2].missionStars[3].activeSelf);
	}

	[Fact]
	public void RowsWithoutAMissionSayNoMoreMissions()
	{
		StartGame();
		// Marks every mission but the last as completed in PlayerPrefs; the Restart that follows
		// has the game start again with these saved values.
		for (int i = 0; i < MissionsHandler.Instance.missionsList.Length - 1; i++)
			PlayerPrefs.SetInt(MissionsHandler.Instance.missionsList[i].missionId + "Completed", 1);
		Restart();
		OpenLevelSelect();

		// Only Wyattlevel3 is left, so row 0 shows it with stars through index 7, and the other
		// rows show the placeholder with empty progress and no stars.
		Assert.Equal("Wyattlevel3", ls.missions[0].missionIcon.spriteName);
		Assert.True(ls.missions[0].missionStars[7].activeSelf);
		Assert.Equal("Nomoremissions", ls.missions[1].missionIcon.spriteName);
		Assert.Equal("More missions comming soon", ls.missions[1].missionDescription.text);
		Assert.Equal("", ls.missions[1].missionProgression.text);
		Assert.False(ls.missions[1].missionStars[0].activeSelf);
	}

	[Fact]
	public void TheRadarPicksTheNextLevelAndKeepsIt()
	{
		OpenLevelSelect();
		string level = GlobalProgress.nextLevelName;
		// The level's digit is saved as lastSelectedLevel, counted from 1, so a pick of 02 lights
		// radar dot 1 and no boss dot.
		int dot = GlobalProgress.lastSelectedLevel - 1;
		Assert.Equal(2, level.Length);
		Assert.Equal('0', level[0]);
		Assert.Equal(level, ls.radarName.spriteName);
		for (int i = 0; i < 3; i++) {
			Assert.Equal(i == dot, ls.radarDots[i].activeSelf);
			Assert.False(ls.radarDotsBoss[i].activeSelf);
		}
		Assert.False(ls.alarmBoss[0].activeSelf);

		Restart();
		OpenLevelSelect();
		Assert.Equal(level, ls.radarName.spriteName);
		Assert.Equal(level, PlayerPrefs.GetString("nextLevelName", ""));
		Assert.True(ls.radarDots[dot].activeSelf);
	}

	[Fact]
	public void TheRadarNeverPicksTheLevelJustPlayedNorABossBeforeFourWins()
	{
		StartGame();
		for (int i = 0; i < 30; i++) {
			// last cycles 1, 2, 3: for i = 4, last is 2, so the pick must be 01 or 03, and with
			// only 3 wins never a boss level.
			int last = i % 3 + 1;
			string level = Pick(3, last);
			Assert.Equal('0', level[0]);
			Assert.NotEqual(last.ToString(), level.Substring(1));
			Assert.Equal(PlayerPrefs.GetInt("lastSelectedLevel", 0).ToString(), level.Substring(1));
		}
	}

	[Fact]
	public void BossesComeFavouredFirstThenInOrderThenAtRandom()
	{
		StartGame();
		// Favoured bosses come first: with 3 and then 2 listed the pick is b3, the boss pick saves
		// gplevelsWon as 0 and bossOrder stays 0.
		GlobalProgress.favoredNextBoss.Add(3);
		GlobalProgress.favoredNextBoss.Add(2);
		Assert.StartsWith("b3", Pick(10, 1));
		Assert.Equal(0, PlayerPrefs.GetInt("gplevelsWon", -1));
		Assert.Equal(0, GlobalProgress.bossOrder);

		GlobalProgress.favoredNextBoss.Clear();
		// Without favourites the next three picks follow bossOrder, b1 to b3, leaving it at 3; the
		// fourth is a random boss and bossOrder reaches 4.
		for (int boss = 1; boss <= 3; boss++)
			Assert.StartsWith("b" + boss, Pick(10, 1));
		Assert.Equal(3, PlayerPrefs.GetInt("bossOrder", 0));
		string level = Pick(10, 1);
		Assert.Equal('b', level[0]);
		Assert.InRange(level[1], '1', '3');
		Assert.Equal(4, GlobalProgress.bossOrder);

		// A boss level lights its boss dot and the alarms.
		LSHandler screen = BuildLevelSelect(null);
		Assert.True(screen.radarDotsBoss[GlobalProgress.lastSelectedLevel - 1].activeSelf);
		Assert.False(screen.radarDots[GlobalProgress.lastSelectedLevel - 1].activeSelf);
		Assert.True(screen.alarmBoss[0].activeSelf);
	}

	[Fact]
	public void PlayButtonRequestsTheChosenLevel()
	{
		OpenLevelSelect();
		Click(Button("PlayButton"));
		Run(0.7f);
		Assert.Equal(GlobalProgress.nextLevelName, Application.loadedLevelName);
	}

	[Fact]
	public void MissionWindowButtonSlidesTheWindowDownAndUp()
	{
		OpenLevelSelect();
		Click(Button("MissionWindowButton"));
		Run(0.6f);
		// Compared to one decimal place; one click slides the window to BotPos, the next back to
		// TopPos.
		Assert.Equal(-100f, ls.missionsWindow.transform.localPosition.y, 1);
		Click(Button("MissionWindowButton"));
		Run(0.6f);
		Assert.Equal(200f, ls.missionsWindow.transform.localPosition.y, 1);
	}

	[Fact]
	public void HomeAndCharacterSelectionButtonsGoBack()
	{
		OpenLevelSelect();
		Click(Button("HomeButton"));
		// Home needs 1.6 s to reach the main menu with its holder on; after a restart the
		// character button reaches hud 4 within 1.1 s.
		Run(1.6f);
		Assert.Equal(0, menu.menuIndex);
		Assert.True(menu.mainMenuHolder.activeSelf);
		Assert.False(menu.charSelectionHolder.activeSelf);
		Assert.True(menu.huds[0].gameObject.activeSelf);
		Assert.False(menu.huds[3].gameObject.activeSelf);

		Restart();
		OpenLevelSelect();
		Click(Button("CharacterSelectionButton"));
		Run(1.1f);
		Assert.Equal(4, menu.menuIndex);
		Assert.True(menu.huds[4].gameObject.activeSelf);
		Assert.False(menu.huds[3].gameObject.activeSelf);
	}
}
