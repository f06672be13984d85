using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Missions (MissionsHandler with the MissionManager asset's list, the Mission* classes) and the
// completion banner a scene holds.
public class MissionTests : GameTest
{
	static MissionsHandler Missions { get { return MissionsHandler.Instance; } }

	// A mission row as the scenes hold it: icon, texts, completed effect and eight stars.
	public static MissionInfo BuildMissionRow(string name, Transform parent = null)
	{
		MissionInfo row = null;
		Build(name, go => {
			row = go.AddComponent<MissionInfo>();
			row.missionIcon = Child<UISprite>(go, "Icon");
			row.missionDescription = Child<UILabel>(go, "Description");
			row.missionProgression = Child<UILabel>(go, "Progression");
			row.missionCompleted = Child<ParticleSystem>(go, "Completed");
			row.missionStars = new GameObject[8];
			for (int i = 0; i < 8; i++)
				row.missionStars[i] = Child<Transform>(go, "Star" + i).gameObject;
		}, parent);
		return row;
	}

	static MissionCompletedHandler BuildBanner()
	{
		MissionCompletedHandler banner = null;
		Build("MissionCompleted", go => {
			banner = go.AddComponent<MissionCompletedHandler>();
			banner.missionInfo = BuildMissionRow("Mission", go.transform);
			banner.missionGO = banner.missionInfo.gameObject;
			banner.topPos = Child<Transform>(go, "TopPos");
			banner.topPos.localPosition = new Vector3(0, 300, 0);
			banner.botPos = Child<Transform>(go, "BotPos");
			banner.botPos.localPosition = new Vector3(0, -300, 0);
		});
		return banner;
	}

	static List<string> ActiveIds()
	{
		List<string> ids = new List<string>();
		foreach (MissionTemplate m in Missions.ActiveMissions)
			ids.Add(m.missionId);
		return ids;
	}

	// Marks missions completed in the save, then restarts the game.
	static void RestartWithCompleted(params string[] ids)
	{
		foreach (string id in ids)
			PlayerPrefs.SetInt(id + "Completed", 1);
		Restart();
		StartGame();
	}

	[Fact]
	public void PotionBoughtCompletesPotions1AndTheBannerShowsIt()
	{
		StartGame();
		MissionCompletedHandler banner = BuildBanner();
		Missions.AddMission();
		Missions.AddMission();
		Assert.Equal(new[] { "Potions1", "Gold200" }, ActiveIds());

		GlobalStats.PotionBought();
		Assert.True(Missions.missionsList[0].missionCompleted);
		Assert.Equal(1, PlayerPrefs.GetInt("Potions1Completed", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("Potions1Progress", 0));
		// It stays listed until the level's end removes it.
		Assert.Equal(new[] { "Potions1", "Gold200" }, ActiveIds());

		Run(0.6f);
		Assert.True(banner.missionGO.activeSelf);
		Assert.Equal("Potions1", banner.missionInfo.missionIcon.spriteName);
		Assert.Equal("Buy a potion (Shop)", banner.missionInfo.missionDescription.text);
		Assert.Equal("1/1", banner.missionInfo.missionProgression.text);
		Assert.True(banner.missionInfo.missionStars[1].activeSelf);
		Assert.False(banner.missionInfo.missionStars[2].activeSelf);
		Assert.Equal(300f, banner.missionGO.transform.localPosition.y, 1);

		// Nothing more is counted once it is done; the banner slides away.
		GlobalStats.PotionBought();
		Run(4f);
		Assert.Equal(1, PlayerPrefs.GetInt("Potions1Progress", 0));
		Assert.False(banner.missionGO.activeSelf);
		Assert.Equal(-300f, banner.missionGO.transform.localPosition.y, 1);
	}

	[Fact]
	public void GoldProgressAndCompletionComeBackAfterARestart()
	{
		StartGame();
		Missions.AddMission();
		Missions.AddMission();
		GlobalStats.MoneyAcquired(150);
		Assert.Equal(150, Missions.ActiveMissionsClass[1].currentProgress);

		Restart();
		StartGame();
		Assert.Equal(new[] { "Potions1", "Gold200" }, ActiveIds());
		Assert.Equal(150, Missions.ActiveMissionsClass[1].currentProgress);
		Assert.Equal(200, Missions.ActiveMissionsClass[1].targetProgress);

		GlobalStats.MoneyAcquired(120);
		Assert.True(Missions.missionsList[1].missionCompleted);
		Assert.Equal(200, Missions.ActiveMissionsClass[1].currentProgress);

		// Back after a restart as completed and clamped, and it counts no more.
		Restart();
		StartGame();
		MissionCompletedHandler banner = BuildBanner();
		Assert.True(Missions.ActiveMissions[1].missionCompleted);
		Assert.Equal(200, Missions.ActiveMissionsClass[1].currentProgress);
		Run(0.1f);
		GlobalStats.MoneyAcquired(10);
		Run(0.6f);
		Assert.False(banner.missionGO.activeSelf);
		Assert.Equal(200, PlayerPrefs.GetInt("Gold200Progress", 0));
	}

	[Fact]
	public void ACompletedMissionIsNotActivatedAgain()
	{
		StartGame();
		Missions.AddMission();
		GlobalStats.PotionBought();
		Missions.RemoveActiveMission("Potions1", 1);
		Assert.Equal(0, PlayerPrefs.GetInt("Potions1Active", 1));

		Restart();
		StartGame();
		Assert.Empty(Missions.ActiveMissions);
		while (Missions.AddMission()) { }
		Assert.Equal(new[] { "Gold200", "Helmets1", "School1" }, ActiveIds());
	}

	[Fact]
	public void BossMissionsFavourTheirBossUntilItIsKilled()
	{
		StartGame();
		RestartWithCompleted("Potions1", "Gold200", "Helmets1", "School1");
		while (Missions.AddMission()) { }
		Assert.Equal(new[] { "Medusa1", "Weapons1", "Medusadante1" }, ActiveIds());
		Assert.Equal(new[] { 2, 2 }, GlobalProgress.favoredNextBoss);

		GlobalStats.BossMedusaKill();
		Run(0.1f);
		Assert.Equal(new[] { 2 }, GlobalProgress.favoredNextBoss);

		// After a restart only the mission still to do favours its boss.
		Restart();
		StartGame();
		Run(0.1f);
		Assert.Equal(new[] { 2 }, GlobalProgress.favoredNextBoss);
		GlobalStats.BossMedusaDanteKill();
		Run(0.1f);
		Assert.Empty(GlobalProgress.favoredNextBoss);
	}

	[Fact]
	public void AddMissionStopsWhenNoneIsLeftOrWhenFull()
	{
		StartGame();
		string[] done = new string[Missions.missionsList.Length - 1];
		for (int i = 0; i < done.Length; i++)
			done[i] = Missions.missionsList[i].missionId;
		RestartWithCompleted(done);
		Assert.True(Missions.AddMission());
		Assert.False(Missions.AddMission());
		Assert.Equal(new[] { "Wyattlevel3" }, ActiveIds());

		PlayerPrefs.DeleteAll();
		Restart();
		StartGame();
		Assert.True(Missions.AddMission());
		Assert.True(Missions.AddMission());
		Assert.True(Missions.AddMission());
		Assert.False(Missions.AddMission());
		Assert.Equal(3, Missions.ActiveMissionsClass.Count);
		Assert.Equal(0, PlayerPrefs.GetInt("School1Active", 0));
	}

	[Fact]
	public void RemovingAMissionShiftsTheLaterOnesDown()
	{
		StartGame();
		while (Missions.AddMission()) { }
		MissionRootClass helmets = Missions.ActiveMissionsClass[2];
		GlobalStats.MoneyAcquired(200);
		Missions.RemoveActiveMission("Gold200", 1);

		Assert.Equal(new[] { "Potions1", "Helmets1" }, ActiveIds());
		Assert.Same(helmets, Missions.ActiveMissionsClass[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("Gold200Completed", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("Gold200Active", 1));
		Assert.True(Missions.AddMission());
		Assert.Equal("School1", Missions.ActiveMissions[2].missionId);
	}
}
