/*
 * Checks the rewards screen of the menu scene. OpenRewards sets the player level and builds the
 * hero models and a row prefab. It then builds a RewardsHandler screen with a confirm popup and
 * the hero switcher from ShopSceneTest. Row maps a helmet id to its row, and Equip clicks that
 * row's button and runs a frame. Tests read the equipped helmets from PlayerStats, PlayerPrefs and
 * the single model under each hero's head.
 */
using UnityEngine;
using Xunit;

// The rewards screen: a helmet per level, worn by one hero at a time.
public class RewardsTests : ShopSceneTest
{
	RewardsHandler rewards;
	GameObject confirm, cancel;

	void OpenRewards(int level)
	{
		StartGame();
		// Rows for helmets above this level are expected to be locked, and the title follows this
		// level.
		PlayerStats.playerLevel = level;
		BuildModels();
		// The row the screen copies once per helmet; its button sends EquipItem and is expected to
		// carry the row's helmet id as itemIndex.
		GameObject rewardRow = Prefab("RewardItem", go => {
			RewardsInfo row = go.AddComponent<RewardsInfo>();
			row.iconSprite = Child<UISprite>(go, "Icon");
			row.levelLabel = Child<UILabel>(go, "Level");
			row.titleTop = Child<UILabel>(go, "TitleTop");
			row.titleBot = Child<UILabel>(go, "TitleBot");
			row.background = Child<UISprite>(go, "Background");
			row.buttonBehaviour = Child<RewardsButtonBehaviour>(go, "Button");
			row.buttonBehaviour.message = "EquipItem";
			row.button = row.buttonBehaviour.gameObject.AddComponent<UIButton>();
			row.buttonCollider = row.buttonBehaviour.gameObject.AddComponent<BoxCollider>();
			row.buttonLabel = Child<UILabel>(row.buttonBehaviour.gameObject, "Label");
		});
		Build("Rewards", go => {
			rewards = go.AddComponent<RewardsHandler>();
			rewards.currentTitle = Child<UILabel>(go, "Title");
			rewards.rewardsContainer = Place(go, "Container");
			rewards.rewardPrefab = rewardRow;
			rewards.itemVerticalSpacing = 100;
			// The screen shares the models' helmet handlers, so equipping changes what the heads
			// wear.
			rewards.helmetHandlers = helmetHandlers;
			rewards.popupPanel = Child<UIPanel>(go, "Popup");
			rewards.popupPanelLabel = Child<UILabel>(rewards.popupPanel.gameObject, "Label");
			confirm = Button(rewards.popupPanel.gameObject, "EquipItemConfirm");
			cancel = Button(rewards.popupPanel.gameObject, "EquipItemCancel");
			// The popup's two answers, clicked by the tests as confirm and cancel.
			rewards.popupButtons = new GenericButtonBehaviour[] { confirm.GetComponent<GenericButtonBehaviour>(), cancel.GetComponent<GenericButtonBehaviour>() };
			BuildSwitcher(go);
			rewards.buttonSprites = heroSprites;
			rewards.csContainer = csMain;
			rewards.csContainerTopPos = Place(go, "Top");
			rewards.csContainerBotPos = Place(go, "Bot");
		});
		// One frame lets the screen fill its container before any test reads a row.
		Frame();
	}

	// The row of helmet id (ids 2..31 fill the list in order).
	RewardsInfo Row(int id) { return rewards.rewardsContainer.GetChild(id - 2).GetComponent<RewardsInfo>(); }

	/// <summary>
	/// Each equip is followed by one frame before the labels or the worn model are read.
	/// </summary>
	void Equip(int id) { Click(Row(id).buttonBehaviour.gameObject); Frame(); }

	[Fact]
	public void TheListShowsHelmets2To31LockedAboveThePlayersLevel()
	{
		OpenRewards(5);
		Assert.Equal("Leak Fighter", rewards.currentTitle.text);
		// 30 rows: helmets 2 to 31 inclusive.
		Assert.Equal(30, rewards.rewardsContainer.childCount);
		Assert.Equal("Lv.02", Row(2).levelLabel.text);
		Assert.Equal("Lv.31", Row(31).levelLabel.text);

		RewardsInfo open = Row(5);
		Assert.Equal("05", open.iconSprite.spriteName);
		Assert.Equal("Leak", open.titleTop.text);
		Assert.Equal("Fighter", open.titleBot.text);
		Assert.Equal("Equip", open.buttonLabel.text);
		Assert.True(open.button.isEnabled);
		Assert.True(open.buttonCollider.enabled);
		Assert.Equal(5, open.buttonBehaviour.itemIndex);

		RewardsInfo locked = Row(6);
		// A locked row hides its icon and title behind 00 and Unknown, with a disabled button and
		// a grey background.
		Assert.Equal("00", locked.iconSprite.spriteName);
		Assert.Equal("Unknown", locked.titleTop.text);
		Assert.Equal("Locked", locked.buttonLabel.text);
		Assert.False(locked.button.isEnabled);
		Assert.False(locked.buttonCollider.enabled);
		Assert.Equal(Color.grey, locked.background.color);
	}

	[Fact]
	public void AFreeHelmetIsEquippedAndTheWornOneUnequipped()
	{
		OpenRewards(5);
		// Helmet 1 is worn when nothing else is equipped, and unequipping returns the hero to it.
		Assert.Equal("01(Clone)", Worn(heads[0]));
		Equip(3);
		Assert.Equal(3, PlayerStats.equippedHelmet[0]);
		Assert.Equal(3, PlayerPrefs.GetInt("equippedHelmet0"));
		Assert.Equal("03(Clone)", Worn(heads[0]));
		Assert.Equal(1, GlobalStats.hatsEquipped);
		Assert.Equal("Unequip", Row(3).buttonLabel.text);

		// Another helmet takes its place; the old row offers equip again.
		Equip(5);
		Assert.Equal(5, PlayerStats.equippedHelmet[0]);
		Assert.Equal("Equip", Row(3).buttonLabel.text);
		Assert.Equal("Unequip", Row(5).buttonLabel.text);

		Equip(5);
		Assert.Equal(1, PlayerStats.equippedHelmet[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("equippedHelmet0"));
		Assert.Equal("01(Clone)", Worn(heads[0]));
		Assert.Equal("Equip", Row(5).buttonLabel.text);
		// After three clicks (equip 3, equip 5, unequip 5) the count is only 2, so not every click
		// adds to it.
		Assert.Equal(2, GlobalStats.hatsEquipped);
	}

	// Dante wears helmet 4; the list is switched to Wyatt, who asks for it.
	void AskForDantesHelmet()
	{
		OpenRewards(5);
		Equip(4);
		// Main then top on the switcher selects hero 1, whose row 4 offers Equip because that hero
		// does not wear it.
		Click(csMain);
		Click(csTop);
		Frame();
		Assert.Equal("Equip", Row(4).buttonLabel.text);
		Equip(4);
		Assert.True(rewards.popupPanel.gameObject.activeSelf);
		Assert.Equal("This item is equipped by Dante. Do you want to remove it from Dante and equip it on Wyatt?", rewards.popupPanelLabel.text);
		// After 0.6 s the popup has fully faded in, and nothing has moved yet: hero 0 still wears
		// 4 and hero 1 wears 1.
		Run(0.6f);
		Assert.Equal(1f, rewards.popupPanel.alpha);
		Assert.Equal(4, PlayerStats.equippedHelmet[0]);
		Assert.Equal(1, PlayerStats.equippedHelmet[1]);
	}

	[Fact]
	public void ConfirmingMovesAHelmetFromTheHeroWearingIt()
	{
		AskForDantesHelmet();
		Click(confirm);
		Run(0.6f);
		Assert.False(rewards.popupPanel.gameObject.activeSelf);
		// Confirming moves helmet 4 to hero 1, puts the default 1 back on hero 0 and saves both.
		Assert.Equal(new[] { 1, 4, 1 }, PlayerStats.equippedHelmet);
		Assert.Equal(1, PlayerPrefs.GetInt("equippedHelmet0"));
		Assert.Equal(4, PlayerPrefs.GetInt("equippedHelmet1"));
		Assert.Equal("01(Clone)", Worn(heads[0]));
		Assert.Equal("04(Clone)", Worn(heads[1]));
		Assert.Equal("Unequip", Row(4).buttonLabel.text);
		Assert.Equal(2, GlobalStats.hatsEquipped);
	}

	[Fact]
	public void CancellingLeavesTheHelmetWhereItWas()
	{
		AskForDantesHelmet();
		Click(cancel);
		Run(0.6f);
		Assert.False(rewards.popupPanel.gameObject.activeSelf);
		Assert.Equal(new[] { 4, 1, 1 }, PlayerStats.equippedHelmet);
		// Nothing was saved for hero 1, so its key reads the default 0.
		Assert.Equal(0, PlayerPrefs.GetInt("equippedHelmet1"));
		Assert.Equal("04(Clone)", Worn(heads[0]));
		Assert.Equal("01(Clone)", Worn(heads[1]));
		Assert.Equal(1, GlobalStats.hatsEquipped);

		// A request left open when the screen closes is dropped; reopened, the screen shows Dante's
		// helmets again.
		Equip(4);
		// Turning the screen off and on between the request and the confirm click drops the
		// request.
		rewards.gameObject.SetActive(false);
		rewards.gameObject.SetActive(true);
		Click(confirm);
		Run(0.6f);
		Assert.Equal(new[] { 4, 1, 1 }, PlayerStats.equippedHelmet);
		Assert.Equal("Unequip", Row(4).buttonLabel.text);
	}

	[Fact]
	public void PastTheLastHelmetTheTitleStaysTheLastAndAllAreOpen()
	{
		// Level 40 is past the last helmet, 31.
		OpenRewards(40);
		Assert.Equal("Conqueror of All Worlds", rewards.currentTitle.text);
		Assert.Equal("31", Row(31).iconSprite.spriteName);
		Assert.True(Row(31).button.isEnabled);
	}

	[Fact]
	public void TheSavedHelmetIsWornInALevel()
	{
		OpenRewards(5);
		Click(csMain);
		Click(csBot);
		Frame();
		Equip(5);
		// Restart and StartGame keep only what was saved; hero 2, chosen with main then bottom,
		// must wear the helmet 5 saved on the screen.
		Restart();
		StartGame();
		PlayerStats.selectedCharacter = 2;
		Transform head = null;
		Build("Lyle", go => {
			head = Place(go, "Head");
			go.AddComponent<CharacterHelmetHandler>().targetTransform = head;
		});
		Assert.Equal("05(Clone)", Worn(head));
	}
}
