using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The level end screen (LFHandler): the win or loss message, gold and XP counted up, missions
// turned into stars and replaced, the reward of a new level, and the buttons that leave the level.
public class LevelEndTests : LevelTest
{
	const string MenuScene = "0.1 - Menu";

	readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

	// The screen's panel with its buttons, the black fade and the mission rows.
	protected override void LevelEndParts(LFHandler lf)
	{
		GameObject go = lf.gameObject;
		lf.tweenTime = 0.2f;
		lf.missionPrefab = Prefab("Mission", p => {
			MissionInfo row = p.AddComponent<MissionInfo>();
			row.missionStars = new GameObject[8];
			for (int i = 0; i < 8; i++)
				row.missionStars[i] = Child<UISprite>(p, "Star" + i).gameObject;
			Wire(row, 8);
		});
		lf.lfPanel = Child<UIPanel>(go, "LFPanel").gameObject;
		lf.rightContainer = new GameObject("Right");
		lf.rightContainer.transform.parent = lf.lfPanel.transform;
		foreach (string message in new string[] { "NextButton", "HomeButton", "RewardButton" }) {
			GenericButtonBehaviour button = Child<GenericButtonBehaviour>(lf.rightContainer, message);
			button.message = message;
			buttons[message] = button.gameObject;
		}
		lf.nextButton = buttons["NextButton"].AddComponent<UISprite>();
		lf.missionContainer = new GameObject("Missions");
		lf.missionContainer.transform.parent = lf.lfPanel.transform;
		lf.blackFadePanelComponent = Child<UIPanel>(go, "BlackFade");
		lf.blackFadePanel = lf.blackFadePanelComponent.gameObject;
	}

	// Saves the missions as active (and those given as completed), then loads the level with
	// the gold and XP its mobs left and lets the opening fade end.
	void Play(float gold, float xp, string[] active, params string[] completed)
	{
		foreach (string id in active)
			PlayerPrefs.SetInt(id + "Active", 1);
		foreach (string id in completed)
			PlayerPrefs.SetInt(id + "Completed", 1);
		LoadLevel(0);
		GlobalProgress.goldToReceive = gold;
		GlobalProgress.xpToReceive = xp;
		Run(0.8f);
	}

	static List<string> ActiveIds()
	{
		List<string> ids = new List<string>();
		foreach (MissionTemplate m in MissionsHandler.Instance.ActiveMissions)
			ids.Add(m.missionId);
		return ids;
	}

	// The row on the mission container with this icon (the last one).
	MissionInfo Row(string icon)
	{
		MissionInfo found = null;
		foreach (MissionInfo row in levelEnd.missionContainer.GetComponentsInChildren<MissionInfo>(true))
			if (row.missionIcon.spriteName == icon) found = row;
		return found;
	}

	// Runs frames and returns the highest number the label showed.
	static float Highest(UILabel label, float seconds)
	{
		float highest = 0;
		for (float t = 0; t < seconds; t += 1f / 30f) {
			PlayerLoop.Frame(1f / 30f);
			highest = Mathf.Max(highest, float.Parse(label.text));
		}
		return highest;
	}

	[Fact]
	public void AWonLevelCountsTheWinGoldXpALevelUpAndMissionStarsThenNextOpensLevelSelect()
	{
		PlayerPrefs.SetFloat("playerExperience", 90);
		PlayerPrefs.SetFloat("gold", 500);
		PlayerPrefs.SetInt("lastSelectedLevel", 2);
		PlayerPrefs.SetInt("levelSelected", 1);
		PlayerPrefs.SetInt("lastLevelWon", 1);
		Play(1000, 20, new[] { "Gold200", "Helmets1", "School1" });
		Assert.Equal(0.9f, levelEnd.xpBar.fillAmount, 3);

		levelEnd.FinishLevel(true);
		Assert.Equal("Nav-Buttons-Next", levelEnd.nextButton.spriteName);
		Assert.Equal("Level-Won", levelEnd.endLevelMessage.spriteName);
		Assert.Equal(1, PlayerPrefs.GetInt("gplevelsWon", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("levelSelected", 1));
		Assert.False(GlobalProgress.levelSelected);
		Assert.Equal(1, GlobalStats.levelsWon);
		Assert.Equal(1, GlobalStats.levelsWonInARoll);
		Assert.Equal(1, GlobalStats.levelsPlayedDante);
		Assert.Equal(1, GlobalStats.schoolLevelWon);
		// The saved gold gains the level's gold with the bonus of level 1 (10%).
		Assert.Equal(1100, GlobalStats.moneyAcquired);
		Assert.Equal(1600f, PlayerStats.gold);
		Assert.Equal(1600f, PlayerPrefs.GetFloat("gold", 0));

		// The label counts up from 500 for half a second (its last frame passes 1600), then shows
		// the stored gold.
		Run(2.4f);
		Assert.InRange(Highest(levelEnd.goldLabel, 1), 1600, 1700);
		Assert.Equal("1600", levelEnd.goldLabel.text);

		// 90 + 20 * 1.05 passes level 1's 100: level 2 with 11. The level's gold completed
		// Gold200 and the win School1: four stars, 4 * 10 * 1.2 = 48 XP more.
		Run(6.3f);
		Assert.Equal(2, PlayerStats.playerLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("playerLevel", 0));
		Assert.Equal(59f, PlayerStats.playerExperience, 3);
		Assert.Equal("2", levelEnd.playerLevel.text);
		Assert.Equal(0.295f, levelEnd.xpBar.fillAmount, 1);
		Assert.Equal(1, GlobalStats.levelUps);

		// Both are replaced, each on its own row.
		Assert.Equal(new[] { "Helmets1", "Potions1", "Medusa1" }, ActiveIds());
		Assert.Equal(0, PlayerPrefs.GetInt("School1Active", 1));
		Assert.False(Row("Gold200").gameObject.activeSelf);
		Assert.False(Row("School1").gameObject.activeSelf);
		Assert.Equal(new Vector3(0, 100, -1), Row("Potions1").transform.localPosition);
		Assert.Equal(new Vector3(0, -180, -1), Row("Medusa1").transform.localPosition);

		// The helmet of level 2.
		Assert.True(levelEnd.rewardContainer.activeSelf);
		Assert.Equal("02", levelEnd.rewardIcon.spriteName);
		Assert.Equal("Lv.02", levelEnd.rewardTitleLevel.text);
		Assert.Equal(Vector3.zero, levelEnd.rightContainer.transform.localPosition);

		Click(buttons["NextButton"]);
		Run(0.4f);
		Assert.Equal(MenuScene, Application.loadedLevelName);
		Assert.Equal(3, GlobalProgress.menuToActivate);
		Assert.Equal(1, PlayerPrefs.GetInt("levelUps", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("levelsPlayedDante", 0));

		// All of the XP is there after a restart.
		Restart();
		StartGame();
		Assert.Equal(2, PlayerStats.playerLevel);
		Assert.Equal(59f, PlayerStats.playerExperience, 3);
		Assert.Equal(1600f, PlayerStats.gold);
	}

	[Fact]
	public void ALostLevelShowsRetryCountsNoWinAndNextReloadsTheLevel()
	{
		PlayerPrefs.SetInt("lastSelectedLevel", 2);
		PlayerPrefs.SetInt("lastLevelWon", 1);
		Play(0, 0, new string[0]);
		levelEnd.FinishLevel(false);
		Assert.Equal("Nav-Buttons-Retry", levelEnd.nextButton.spriteName);
		Assert.Equal("Level-Failed", levelEnd.endLevelMessage.spriteName);
		Assert.False(GlobalStats.lastLevelWon);
		Assert.Equal(0, GlobalStats.levelsWon);
		Assert.Equal(0, GlobalStats.schoolLevelWon);
		Assert.Equal(0, GlobalStats.levelsPlayedDante);
		Assert.Equal(0, PlayerPrefs.GetInt("gplevelsWon", 0));

		Run(5.6f);
		Assert.Equal(Vector3.zero, levelEnd.rightContainer.transform.localPosition);
		Click(buttons["NextButton"]);
		Run(0.4f);
		Assert.Equal("Level-School", Application.loadedLevelName);
		Assert.True(levelEnd == null);
		Assert.Equal(0, PlayerPrefs.GetInt("lastLevelWon", 1));
	}

	[Theory]
	[InlineData("HomeButton", 0)]
	[InlineData("RewardButton", 2)]
	public void HomeOpensTheMainMenuAndRewardTheRewards(string button, int menu)
	{
		GlobalProgress.menuToActivate = -1;
		Play(0, 0, new string[0]);
		levelEnd.FinishLevel(true);
		Run(5.6f);
		Click(buttons[button]);
		Run(0.2f);
		Assert.Equal("Level-School", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal(MenuScene, Application.loadedLevelName);
		Assert.Equal(menu, GlobalProgress.menuToActivate);
	}

	[Fact]
	public void AtMaxLevelNoXpIsAddedNotEvenFromStarsAndNoMissionLeftShowsNoMoreMissions()
	{
		StartGame();
		foreach (MissionTemplate m in MissionsHandler.Instance.missionsList)
			PlayerPrefs.SetInt(m.missionId + "Completed", 1);
		PlayerPrefs.SetInt("playerLevel", 31);
		Restart();
		Play(0, 50, new[] { "Potions1" });
		Assert.Equal("XP-Bar-Max", levelEnd.xpBar.spriteName);
		Assert.Equal(1f, levelEnd.xpBarMaxLabel.color.a);

		levelEnd.FinishLevel(true);
		// The completed mission's row is replaced by a "no more missions" row, as are the empty
		// slots.
		Assert.Empty(ActiveIds());
		MissionInfo[] rows = levelEnd.missionContainer.GetComponentsInChildren<MissionInfo>();
		Assert.Equal(4, rows.Length);
		Assert.Equal("Potions1", rows[0].missionIcon.spriteName);
		for (int i = 1; i < rows.Length; i++) {
			Assert.Equal("Nomoremissions", rows[i].missionIcon.spriteName);
			Assert.Equal("More missions comming soon", rows[i].missionDescription.text);
			Assert.False(rows[i].missionStars[0].activeSelf);
		}

		// Past the stars' landing, when their XP would be added.
		Run(6);
		Assert.False(rows[0].gameObject.activeSelf);
		Assert.Equal(31, PlayerStats.playerLevel);
		Assert.Equal(0f, PlayerStats.playerExperience);
		Assert.Equal(0, GlobalStats.levelUps);
		Assert.Equal(1f, levelEnd.xpBar.fillAmount);
	}

	[Fact]
	public void ReachingTheLastLevelZeroesTheXpAndFillsTheBarForGood()
	{
		PlayerPrefs.SetInt("playerLevel", 30);
		PlayerPrefs.SetFloat("playerExperience", 2990);
		// 10 * (1 + 30 * 0.05) = 25 passes the last requirement, 3000.
		Play(0, 10, new string[0]);
		levelEnd.FinishLevel(true);
		Run(3.8f);
		Assert.Equal(31, PlayerPrefs.GetInt("playerLevel", 0));
		Assert.Equal(0f, PlayerPrefs.GetFloat("playerExperience", 1));
		Assert.Equal(1, GlobalStats.levelUps);
		Assert.Equal("31", levelEnd.playerLevel.text);
		Assert.Equal("XP-Bar-Max", levelEnd.xpBar.spriteName);
		Assert.Equal(1f, levelEnd.xpBar.fillAmount);
		Assert.Equal(1f, levelEnd.xpBarMaxLabel.color.a);
		Assert.True(levelEnd.maxLevelParticles.isPlaying);
	}
}
