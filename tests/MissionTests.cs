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

	// Saves the missions as active, as a level's end or the level select leaves them, and starts.
	static void StartWithActive(params string[] ids)
	{
		PlayerPrefs.SetInt("teste8", 1);
		foreach (string id in ids)
			PlayerPrefs.SetInt(id + "Active", 1);
		StartGame();
	}

	[Fact]
	public void GoldCompletesGold200OnceTheBannerShowsItAndItComesBackCompletedAfterARestart()
	{
		StartWithActive("Gold200");
		GlobalStats.MoneyAcquired(150);
		Restart();
		StartGame();
		MissionCompletedHandler banner = BuildBanner();
		Assert.Equal(new[] { "Gold200" }, ActiveIds());
		Assert.Equal(150, Missions.ActiveMissionsClass[0].currentProgress);

		GlobalStats.MoneyAcquired(120);
		Assert.True(Missions.ActiveMissions[0].missionCompleted);
		Assert.Equal(1, PlayerPrefs.GetInt("Gold200Completed", 0));
		Assert.Equal(200, PlayerPrefs.GetInt("Gold200Progress", 0));
		// It stays listed until the level's end removes it.
		Assert.Equal(new[] { "Gold200" }, ActiveIds());

		Run(0.6f);
		Assert.True(banner.missionGO.activeSelf);
		Assert.Equal("Gold200", banner.missionInfo.missionIcon.spriteName);
		Assert.Equal("Earn 200 gold pieces", banner.missionInfo.missionDescription.text);
		Assert.Equal("200/200", banner.missionInfo.missionProgression.text);
		Assert.True(banner.missionInfo.missionStars[1].activeSelf);
		Assert.False(banner.missionInfo.missionStars[2].activeSelf);
		Assert.Equal(300f, banner.missionGO.transform.localPosition.y, 1);
		Run(4f);
		Assert.False(banner.missionGO.activeSelf);
		Assert.Equal(-300f, banner.missionGO.transform.localPosition.y, 1);

		// Back after a restart as completed and clamped, and it counts no more.
		Restart();
		StartGame();
		banner = BuildBanner();
		Assert.True(Missions.ActiveMissions[0].missionCompleted);
		Assert.Equal(200, Missions.ActiveMissionsClass[0].currentProgress);
		Run(0.1f);
		GlobalStats.MoneyAcquired(10);
		Run(0.6f);
		Assert.False(banner.missionGO.activeSelf);
		Assert.Equal(200, PlayerPrefs.GetInt("Gold200Progress", 0));
	}

	[Fact]
	public void BossMissionsFavourTheirBossUntilItIsKilled()
	{
		StartWithActive("Medusa1", "Medusadante1");
		Run(0.1f);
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
}
