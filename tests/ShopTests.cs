/*
 * Holds the setup the shop and rewards tests share, then checks the shop. ShopSceneTest builds a
 * shop camera with three positions 10 units apart and three hero models, each with a weapon
 * handler on a hand and a helmet handler on a head. It also builds a three-button hero switcher
 * and offers helpers for buttons, places, prefabs under an inactive holder and the single worn
 * model. ShopTests.OpenShop builds weapon and potion row prefabs and a ShopHandler wired to the
 * models and the switcher. Tests click tabs, switcher and row buttons, run one 1/30 s frame after
 * each, and assert on PlayerStats, PlayerPrefs, DataStore and the labels and buttons shown.
 */
using System;
using UnityEngine;
using Xunit;

// What the shop and the rewards screen of the menu scene share: the shop camera, the three hero
// models (weapon in the hand, helmet on the head) and the hero switcher.
public abstract class ShopSceneTest : GameTest
{
	/// <summary>
	/// Index i of these arrays is hero i, the same value each handler gets as charIndex.
	/// </summary>
	protected Transform[] hands = new Transform[3];
	protected Transform[] heads = new Transform[3];
	protected NPCWeaponHandler[] weaponHandlers = new NPCWeaponHandler[3];
	protected NPCHelmetHandler[] helmetHandlers = new NPCHelmetHandler[3];
	protected GameObject csMain, csTop, csBot;
	protected UISprite[] heroSprites;

	protected void BuildModels()
	{
		Build("ShopCamera", go => {
			ShopCameraHandler cam = go.AddComponent<ShopCameraHandler>();
			cam.camPositions = new Transform[3];
			for (int i = 0; i < 3; i++) {
				cam.camPositions[i] = new GameObject("CamPos" + i).transform;
				// Camera position i lies at x = 10 × i, so selecting hero 2 should bring the
				// camera to x = 20.
				cam.camPositions[i].position = new Vector3(i * 10f, 0, 0);
			}
		});
		for (int i = 0; i < 3; i++)
			Build("Hero" + i, go => {
				hands[i] = new GameObject("Hand").transform;
				hands[i].parent = go.transform;
				heads[i] = new GameObject("Head").transform;
				heads[i].parent = go.transform;
				weaponHandlers[i] = go.AddComponent<NPCWeaponHandler>();
				weaponHandlers[i].targetTransform = hands[i];
				weaponHandlers[i].charIndex = i;
				helmetHandlers[i] = go.AddComponent<NPCHelmetHandler>();
				helmetHandlers[i].targetTransform = heads[i];
				helmetHandlers[i].charIndex = i;
			});
	}

	// The switcher's buttons and sprites as children of the screen; the screen's Start points
	// every GenericButtonBehaviour below it at itself.
	protected void BuildSwitcher(GameObject screen)
	{
		csMain = Button(screen, "CSMainButton");
		csTop = Button(screen, "CSTopButton");
		csBot = Button(screen, "CSBotButton");
		// heroSprites 0, 1 and 2 belong to the main, top and bottom switcher buttons.
		heroSprites = new UISprite[] { csMain.AddComponent<UISprite>(), csTop.AddComponent<UISprite>(), csBot.AddComponent<UISprite>() };
	}

	/// <summary>
	/// Sets only the message; no target object is set here.
	/// </summary>
	protected static GameObject Button(GameObject parent, string message)
	{
		GenericButtonBehaviour button = Child<GenericButtonBehaviour>(parent, message);
		button.message = message;
		return button.gameObject;
	}

	/// <summary>
	/// An empty named child, used as a marker or a container.
	/// </summary>
	protected static Transform Place(GameObject parent, string name)
	{
		Transform t = new GameObject(name).transform;
		t.parent = parent.transform;
		return t;
	}

	// A row prefab the screen references: active, but kept under an inactive holder so that it
	// never wakes itself while its copies do.
	protected static GameObject Prefab(string name, Action<GameObject> setup)
	{
		GameObject holder = new GameObject("Prefabs");
		holder.SetActive(false);
		GameObject go = new GameObject(name);
		go.transform.parent = holder.transform;
		setup(go);
		return go;
	}

	protected static string Worn(Transform holder)
	{
		// Fails unless exactly one model is attached, so a swap that left the old model behind is
		// caught; the name is Unity's clone name, such as 01(Clone).
		Assert.Equal(1, holder.childCount);
		return holder.GetChild(0).name;
	}

	/// <summary>
	/// One frame of 1/30 s.
	/// </summary>
	protected static void Frame() { PlayerLoop.Frame(1f / 30f); }
}

// The shop: weapons of the hero shown, and potions.
public class ShopTests : ShopSceneTest
{
	ShopHandler shop;
	GameObject weaponsTab, potionsTab;

	void OpenShop()
	{
		StartGame();
		BuildModels();
		GameObject weaponRow = Prefab("WeaponItem", go => {
			WeaponItemHandler row = go.AddComponent<WeaponItemHandler>();
			row.itemIcon = Child<UISprite>(go, "Icon");
			row.itemName = Child<UILabel>(go, "Name");
			row.itemHealth = Child<UILabel>(go, "Health");
			row.itemDamage = Child<UILabel>(go, "Damage");
			row.itemPrice = Child<UILabel>(go, "Price");
			row.itemPriceDisabled = Child<UILabel>(go, "PriceDisabled");
			WeaponButtonBehaviour buy = Child<WeaponButtonBehaviour>(go, "Buy");
			buy.message = "BuyWeapon";
			WeaponButtonBehaviour equip = Child<WeaponButtonBehaviour>(go, "Equip");
			equip.message = "EquipWeapon";
			row.buttons = new WeaponButtonBehaviour[] { buy, equip };
			row.buyButton = buy.gameObject;
			row.equipButton = equip.gameObject;
			row.buyDisabledButton = Place(go, "BuyDisabled").gameObject;
			row.equippedButton = Place(go, "Equipped").gameObject;
		});
		GameObject potionRow = Prefab("PotionItem", go => {
			PotionItemHandler row = go.AddComponent<PotionItemHandler>();
			row.potionName = Child<UILabel>(go, "Name");
			row.potionDesc = Child<UILabel>(go, "Desc");
			row.itemPrice = Child<UILabel>(go, "Price");
			row.itemPriceDisabled = Child<UILabel>(go, "PriceDisabled");
			PotionButtonBehaviour buy = Child<PotionButtonBehaviour>(go, "Buy");
			buy.message = "BuyPotion";
			row.buttons = new PotionButtonBehaviour[] { buy };
			row.buyButton = buy.gameObject;
			row.buyDisabledButton = Place(go, "BuyDisabled").gameObject;
		});
		Build("Shop", go => {
			shop = go.AddComponent<ShopHandler>();
			shop.panelTransform = Child<UIPanel>(go, "Panel").transform;
			// The clip offset starts at 0; the reopen test expects (0, 0, 400, 600) back after
			// scrolling.
			shop.panelTransform.GetComponent<UIPanel>().clipRange = new Vector4(0, 0, 400, 600);
			shop.shopContainer = Place(shop.panelTransform.gameObject, "Container");
			shop.weaponPrefab = weaponRow;
			shop.potionPrefab = potionRow;
			shop.itemVerticalSpacing = 100;
			shop.weaponHandlers = weaponHandlers;
			shop.potionsLabel = Child<UILabel>(go, "Potions");
			weaponsTab = Button(go, "WeaponsButton");
			potionsTab = Button(go, "PotionsButton");
			// menuButtons 0 is the weapons tab sprite and 1 the potions tab sprite.
			shop.menuButtons = new UISprite[] { weaponsTab.AddComponent<UISprite>(), potionsTab.AddComponent<UISprite>() };
			shop.levelLabel = Child<UILabel>(go, "Level");
			shop.goldLabel = Child<UILabel>(go, "Gold");
			shop.healthLabel = Child<UILabel>(go, "Health");
			shop.damageLabel = Child<UILabel>(go, "Damage");
			BuildSwitcher(go);
			shop.buttonSprites = heroSprites;
			shop.csContainer = csMain;
			shop.csContainerTopPos = Place(go, "Top");
			shop.csContainerBotPos = Place(go, "Bot");
		});
		Frame();
	}

	/// <summary>
	/// Child i is the i-th weapon of the hero shown.
	/// </summary>
	WeaponItemHandler Row(int i) { return shop.shopContainer.GetChild(i).GetComponent<WeaponItemHandler>(); }

	PotionItemHandler PotionRow()
	{
		// The potions tab lists exactly one row.
		Assert.Equal(1, shop.shopContainer.childCount);
		return shop.shopContainer.GetChild(0).GetComponent<PotionItemHandler>();
	}

	// Which of the row's buttons are shown: buy, buy-disabled, equip, equipped.
	static string Offers(WeaponItemHandler row)
	{
		// Each shown button adds its name; all but equipped add a trailing space, so a row with
		// only buy gives "buy " and one with only equipped gives "equipped".
		return (row.buyButton.activeSelf ? "buy " : "") + (row.buyDisabledButton.activeSelf ? "buy-disabled " : "")
			+ (row.equipButton.activeSelf ? "equip " : "") + (row.equippedButton.activeSelf ? "equipped" : "");
	}

	void ClickAndFrame(GameObject button) { Click(button); Frame(); }

	[Fact]
	public void WeaponListShowsEachWeaponWithTheButtonItsStateGives()
	{
		OpenShop();
		// Weapon 1 of hero 0 is marked bought directly; with 6000 gold, weapon 2 (5000) is
		// affordable and weapon 3 (20000) is not.
		DataStore.Instance.weaponsList[0].weaponList[1].bought = true;
		PlayerStats.gold = 6000;
		ClickAndFrame(weaponsTab);

		Assert.Equal(4, shop.shopContainer.childCount);
		Assert.Equal(new[] { "Cracker", "Troll Slayer", "Bears Splitter", "Dragon Tongue" },
			new[] { Row(0).itemName.text, Row(1).itemName.text, Row(2).itemName.text, Row(3).itemName.text });
		Assert.Equal("equipped", Offers(Row(0)));
		Assert.Equal("equip ", Offers(Row(1)));
		Assert.Equal("buy ", Offers(Row(2)));
		Assert.Equal("5000", Row(2).itemPrice.text);
		Assert.Equal("buy-disabled ", Offers(Row(3)));
		Assert.Equal("20000", Row(3).itemPriceDisabled.text);
		Assert.Equal("dw03", Row(2).itemIcon.spriteName);
		Assert.Equal("+100", Row(2).itemHealth.text);
		Assert.Equal("+150", Row(2).itemDamage.text);
		// A weapon button's itemIndex is hero then weapon: hero 0, weapon 2.
		Assert.Equal(new[] { 0, 2 }, Row(2).buttons[0].itemIndex);
	}

	[Fact]
	public void BuyingAWeaponTakesItsPriceAndItStaysBoughtAfterARestart()
	{
		OpenShop();
		PlayerStats.gold = 5500;
		ClickAndFrame(weaponsTab);
		Assert.Equal("buy ", Offers(Row(1)));

		// 5500 − 5000 leaves 500, which no longer pays for weapon 1 (1000), so that row turns
		// buy-disabled.
		ClickAndFrame(Row(2).buyButton);
		Assert.Equal(500f, PlayerStats.gold);
		Assert.Equal("500", shop.goldLabel.text);
		Assert.Equal(1, GlobalStats.weaponsBought);
		Assert.Equal("equip ", Offers(Row(2)));
		// The other rows are checked again against the gold left.
		Assert.Equal("buy-disabled ", Offers(Row(1)));

		// Restart and StartGame keep only what was saved: weapon 2 bought, weapon 1 not, and 500
		// gold.
		Restart();
		StartGame();
		Assert.True(DataStore.Instance.weaponsList[0].weaponList[2].bought);
		Assert.False(DataStore.Instance.weaponsList[0].weaponList[1].bought);
		Assert.Equal(500f, PlayerStats.gold);
	}

	[Fact]
	public void WithTooLittleGoldAWeaponCannotBeBought()
	{
		OpenShop();
		PlayerStats.gold = 999;
		ClickAndFrame(weaponsTab);
		Assert.Equal("buy-disabled ", Offers(Row(1)));
		Assert.Equal("1000", Row(1).itemPriceDisabled.text);

		// A row built while the gold sufficed: BuyWeapon checks the price again.
		PlayerStats.gold = 1000;
		ClickAndFrame(weaponsTab);
		PlayerStats.gold = 999;
		// The price is 1000; with 999 the click leaves the gold, the bought flag, the saved dw02
		// key and the count untouched.
		ClickAndFrame(Row(1).buyButton);
		Assert.Equal(999f, PlayerStats.gold);
		Assert.False(DataStore.Instance.weaponsList[0].weaponList[1].bought);
		Assert.Equal(0, PlayerPrefs.GetInt("dw02"));
		Assert.Equal(0, GlobalStats.weaponsBought);
		Assert.Equal("buy ", Offers(Row(1)));
	}

	[Fact]
	public void EquippingAWeaponSavesItsModifiersShowsItAndUpdatesTheLabels()
	{
		OpenShop();
		Assert.Equal("dw01(Clone)", Worn(hands[0]));
		Assert.Equal("550", shop.healthLabel.text);
		Assert.Equal("110", shop.damageLabel.text);
		PlayerStats.gold = 5000;
		ClickAndFrame(weaponsTab);
		ClickAndFrame(Row(2).buyButton);

		ClickAndFrame(Row(2).equipButton);
		// Equipping saves the weapon and its modifiers per hero, under keys ending in the hero
		// index, here 0.
		Assert.Equal(2, PlayerStats.equippedWeapon[0]);
		Assert.Equal(100f, PlayerStats.healthModifier[0]);
		Assert.Equal(1.5f, PlayerStats.damageModifier[0]);
		Assert.Equal(2, PlayerPrefs.GetInt("equippedWeapon0"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("healthModifier0", 0));
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("damageModifier0", 0));
		Assert.Equal("dw03(Clone)", Worn(hands[0]));
		Assert.Equal("650", shop.healthLabel.text);
		Assert.Equal("160", shop.damageLabel.text);
		Assert.Equal("equip ", Offers(Row(0)));
		Assert.Equal("equipped", Offers(Row(2)));
	}

	[Fact]
	public void TheSwitcherShowsAnotherHerosWeaponsAndStats()
	{
		OpenShop();
		PlayerStats.gold = 20000;
		// Main then top selects hero 1; the camera index, list and stats follow, and the main
		// sprite shows that hero with the on suffix.
		ClickAndFrame(csMain);
		ClickAndFrame(csTop);
		Assert.Equal(1, ShopCameraHandler.Instance.index);
		Assert.Equal("Rayburner A3", Row(0).itemName.text);
		Assert.Equal("385", shop.healthLabel.text);
		Assert.Equal(new[] { "1on", "0", "2" }, new[] { heroSprites[0].spriteName, heroSprites[1].spriteName, heroSprites[2].spriteName });

		ClickAndFrame(csMain);
		ClickAndFrame(csBot);
		Assert.Equal(2, ShopCameraHandler.Instance.index);
		Assert.Equal("Frost Staff", Row(0).itemName.text);
		Assert.Equal("330", shop.healthLabel.text);
		Assert.Equal(new[] { "2on", "0", "1" }, new[] { heroSprites[0].spriteName, heroSprites[1].spriteName, heroSprites[2].spriteName });
		// Two seconds let the camera reach position 2 at x = 20, checked to one decimal.
		Run(2f);
		Assert.Equal(20f, ShopCameraHandler.Instance.transform.position.x, 1);

		// A weapon bought and equipped here goes to Lyle only.
		ClickAndFrame(Row(3).buyButton);
		ClickAndFrame(Row(3).equipButton);
		// Only hero 2's entry changes; hero 0 keeps weapon 0 and its model.
		Assert.Equal(3, PlayerStats.equippedWeapon[2]);
		Assert.Equal(0, PlayerStats.equippedWeapon[0]);
		Assert.Equal("lw04(Clone)", Worn(hands[2]));
		Assert.Equal("dw01(Clone)", Worn(hands[0]));
		Assert.Equal("530", shop.healthLabel.text);
	}

	[Fact]
	public void PotionsAreListedAtTheLevelsPriceAndBuyingOneKeepsIt()
	{
		OpenShop();
		// The potion price follows the level: 150 at level 3, while the next test, which sets no
		// level, sees 50.
		PlayerStats.playerLevel = 3;
		PlayerStats.gold = 1000;
		ClickAndFrame(potionsTab);
		PotionItemHandler row = PotionRow();
		Assert.Equal("Health Potion", row.potionName.text);
		Assert.Equal("150", row.itemPrice.text);
		Assert.False(row.buyDisabledButton.activeSelf);

		ClickAndFrame(row.buyButton);
		Assert.Equal(6, PlayerStats.availablePotions);
		Assert.Equal(6, PlayerPrefs.GetInt("availablePotions"));
		Assert.Equal(850f, PlayerStats.gold);
		Assert.Equal("850", shop.goldLabel.text);
		Assert.Equal("6", shop.potionsLabel.text);
		Assert.Equal(1, GlobalStats.potionsBought);
	}

	[Fact]
	public void WithTooLittleGoldAPotionCannotBeBought()
	{
		OpenShop();
		PlayerStats.gold = 49;
		ClickAndFrame(potionsTab);
		Assert.False(PotionRow().buyButton.activeSelf);
		Assert.Equal("50", PotionRow().itemPriceDisabled.text);

		// The last potion the gold pays for turns the row to buy-disabled; BuyPotion then
		// checks the price itself.
		PlayerStats.gold = 80;
		ClickAndFrame(potionsTab);
		PotionButtonBehaviour buy = PotionRow().buttons[0];
		ClickAndFrame(buy.gameObject);
		Assert.Equal(30f, PlayerStats.gold);
		Assert.True(PotionRow().buyDisabledButton.activeSelf);
		Assert.False(PotionRow().buyButton.activeSelf);
		shop.SendMessage("BuyPotion");
		Assert.Equal(30f, PlayerStats.gold);
		Assert.Equal(6, PlayerStats.availablePotions);
	}

	[Fact]
	public void ReopeningTheShopShowsTheSelectedHerosWeaponsFromTheTop()
	{
		OpenShop();
		ClickAndFrame(csMain);
		ClickAndFrame(csBot);
		UIPanel panel = shop.panelTransform.GetComponent<UIPanel>();
		// A scroll of 250: the panel moves up and its clip offset shifts down by the same amount.
		shop.panelTransform.localPosition = new Vector3(0, 250, 1);
		panel.clipRange = new Vector4(0, -250, 400, 600);
		// Buying keeps the list where it was scrolled to.
		ClickAndFrame(Row(1).buyButton);
		Assert.Equal(250f, shop.panelTransform.localPosition.y);

		ClickAndFrame(potionsTab);
		shop.panelTransform.localPosition = new Vector3(0, 250, 1);
		// Turning the shop off and on reopens it; one frame later hero 0, the weapons list, the
		// scroll position and the clip range are back to their start.
		shop.gameObject.SetActive(false);
		shop.gameObject.SetActive(true);
		Frame();
		Assert.Equal(0, ShopCameraHandler.Instance.index);
		Assert.Equal("Cracker", Row(0).itemName.text);
		Assert.Equal(0f, shop.panelTransform.localPosition.y);
		Assert.Equal(new Vector4(0, 0, 400, 600), panel.clipRange);
		Assert.Equal("0on", heroSprites[0].spriteName);
	}
}
