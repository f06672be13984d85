/*
 * Loads the menu scene and builds its objects by hand, the controller last so the holders, popups
 * and panels it is given already exist, then presses buttons by their message and runs time
 * forward to check which screens, popups and sounds the menu shows. Each test seeds saved values
 * first and then opens the menu; Restart followed by a second OpenMenu shows what was kept in
 * PlayerPrefs. The fields hold the objects the asserts read and are reassigned by every OpenMenu,
 * and the buttons dictionary maps each message to its button object.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The menu scene: main menu, options, language, reset, credits and hero select.
public class MenuTests : GameTest
{
	/// <summary>
	/// Loaded by OpenMenu and compared with Application.loadedLevelName to see that a language
	/// change reloads this scene, while confirming a new hero loads level 00 instead.
	/// </summary>
	const string MenuScene = "0.1 - Menu";

	GenericMenuController menu;
	GenericHudTweener[] huds;
	GameObject mainHolder, charHolder, shopHolder, dante;
	GameObject resetPopup, langPopup, creditsPopup, optionsWindow, optionsIcon;
	Transform optionsBotPos;
	UIPanel resetPanel, creditsPanel;
	UISprite musicMuted, sfxMuted;
	UILabel yesLabel, noLabel, creditsLabel, arabicLabel, fireballDamage;
	AudioSource music;
	TextMesh sign;
	UIAtlas menuAtlas;
	CSCameraHandler csCamera;
	Transform[] camPositions = new Transform[3];
	Animation[] heroes = new Animation[3];
	UICheckbox[] heroBoxes = new UICheckbox[3];
	GameObject[] heroPanels = new GameObject[3];
	readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

	/// <summary>
	/// Every seeded int also sets teste8 to 1; the tests call this before OpenMenu so the values
	/// are in place when the menu starts.
	/// </summary>
	static void Saved(string key, int value)
	{
		PlayerPrefs.SetInt("teste8", 1);
		PlayerPrefs.SetInt(key, value);
	}

	void Press(string message) { Click(buttons[message]); }

	/// <summary>
	/// Registers the button under its message; a later button with the same message replaces the
	/// entry that Press uses.
	/// </summary>
	GameObject Button(GameObject parent, string message)
	{
		GenericButtonBehaviour button = Child<GenericButtonBehaviour>(parent, message);
		button.message = message;
		buttons[message] = button.gameObject;
		return button.gameObject;
	}

	static UILabel Label(GameObject parent, string name, UIFont font, UIWidget.Pivot pivot)
	{
		UILabel label = Child<UILabel>(parent, name);
		label.font = font;
		label.pivot = pivot;
		return label;
	}

	/// <summary>
	/// The label is named after its translation key: yes reads Yes in English and Sí in Spanish,
	/// and its font and pivot are what the Arabic test checks.
	/// </summary>
	static UILabel Translated(GameObject parent, string key, UIFont font, UIWidget.Pivot pivot)
	{
		UILabel label = Label(parent, key, font, pivot);
		label.gameObject.AddComponent<LanguageStringTranslator>().stringKey = key;
		return label;
	}

	// A HUD whose buttons sit in one group that slides in from the bottom.
	static GameObject Hud(GameObject parent, string name, out GenericHudTweener hud)
	{
		// GroupPosition reads this single group; the main menu test expects it at the origin while
		// shown and at (0, -1000, 0) once slid away.
		hud = Child<GenericHudTweener>(parent, name);
		GameObject group = new GameObject(name + "Group");
		group.transform.parent = hud.transform;
		hud.bottomCenter = new GameObject[] { group };
		hud.leftCenter = hud.rightCenter = hud.topCenter = new GameObject[0];
		return group;
	}

	Vector3 GroupPosition(int index) { return huds[index].bottomCenter[0].transform.localPosition; }

	// The engine loads the menu scene and wakes what it holds, then the opening fade runs.
	void OpenMenu()
	{
		Application.LoadLevel(MenuScene);
		PlayerLoop.Frame(0.01f);
		// Emptied because every call rebuilds all objects; entries left from an earlier open would
		// point at objects of the old scene.
		buttons.Clear();
		new GameObject("StarterMenu").AddComponent<StarterMenu>();
		// MusicListener on the music source: the options test expects a volume of 0.1 unmuted and
		// 0 muted.
		Build("Music", go => {
			music = go.AddComponent<AudioSource>();
			go.AddComponent<MusicListener>();
		});
		Build("AtlasLoader", go => {
			// A multi-language config: the language test expects the atlas's replacement to be
			// named HD-enMenu in English and HD-esMenu after switching to Spanish.
			AtlasConfig config = new AtlasConfig();
			config.basePath = "Atlases/";
			config.atlasName = "Menu";
			config.multiLanguage = true;
			config.refAtlas = menuAtlas = Child<UIAtlas>(go, "MenuAtlas");
			go.AddComponent<GenericAtlasLoader>().atlasConfigs = new AtlasConfig[] { config };
		});
		mainHolder = Build("MainMenuHolder", go => {
			MenuDanteAnimator d = Child<Animation>(go, "Dante").gameObject.AddComponent<MenuDanteAnimator>();
			// Each animator gets a typing clip; the options test finds Dante's AudioSource as a
			// child and expects its volume to follow the sound setting.
			d.typingClip = new AudioClip();
			d.hitClip = new AudioClip();
			dante = d.gameObject;
			Child<Animation>(go, "Wyatt").gameObject.AddComponent<MenuWyattAnimator>().typingClip = new AudioClip();
			Child<Animation>(go, "Lyle").gameObject.AddComponent<MenuLyleAnimator>().typingClip = new AudioClip();
			sign = Child<TextMesh>(go, "Sign");
			sign.text = "نعم";
			sign.gameObject.AddComponent<ArabicTextFixerTemp>();
		});
		shopHolder = Build("ShopHolder", go => { });
		charHolder = Build("CharSelectionHolder", go => {
			for (int i = 0; i < 3; i++) {
				camPositions[i] = new GameObject("CamPosition" + i).transform;
				camPositions[i].parent = go.transform;
				camPositions[i].localPosition = new Vector3(10 * i, 2, -5);
				heroes[i] = Child<Animation>(go, "Hero" + i);
			}
			csCamera = Child<CSCameraHandler>(go, "CSCamera");
			csCamera.camPositions = camPositions;
		});
		GameObject fonts = new GameObject("Fonts");
		// The fonts sit under an inactive object; the Arabic test expects labels to end up with
		// fonts named Lubalin and SegoeUI instead of these.
		fonts.SetActive(false);
		UIFont bold = Child<UIFont>(fonts, "LubalinBold");
		UIFont regular = Child<UIFont>(fonts, "Segoe");
		// One panel holds the reset, language, LaLangPopup and credits popups; closing any of them
		// leaves it inactive in the tests.
		resetPanel = Build("PopupPanel", go => {
			resetPopup = new GameObject("ResetPopup");
			resetPopup.transform.parent = go.transform;
			// The Left and BottomLeft pivots become Right and BottomRight in the Arabic test.
			yesLabel = Translated(Button(resetPopup, "ResetConfirmButton"), "yes", bold, UIWidget.Pivot.Left);
			noLabel = Translated(Button(resetPopup, "ResetCancelButton"), "no", regular, UIWidget.Pivot.BottomLeft);
			langPopup = new GameObject("MultiLangPopup");
			langPopup.transform.parent = go.transform;
			Button(langPopup, "LangEnButton");
			Button(langPopup, "LangEsButton");
			arabicLabel = Label(Button(langPopup, "LangArButton"), "Label", regular, UIWidget.Pivot.Center);
			arabicLabel.text = "العربية";
			arabicLabel.gameObject.AddComponent<ArabicTextFixerNGUI>();
			// Empty, but BuildMainMenu finds it by name, so this panel must be built before the
			// camera.
			new GameObject("LaLangPopup").transform.parent = go.transform;
			creditsPopup = new GameObject("CreditsPopup");
			creditsPopup.transform.parent = go.transform;
			Button(creditsPopup, "CreditsCloseButton");
		}).AddComponent<UIPanel>();
		creditsPanel = Build("CreditsPanel", go => {
			creditsLabel = Label(go, "DevelopedBy", regular, UIWidget.Pivot.TopLeft);
			// The credits text has its own ArabicTextFixer; the Arabic test expects it shaped and
			// its TopLeft pivot mirrored to TopRight.
			creditsLabel.text = "تطوير";
			creditsLabel.gameObject.AddComponent<ArabicTextFixer>();
		}).AddComponent<UIPanel>();
		// Built last: BuildMainMenu hands MMHandler the panels and popups made above.
		Build("Camera", go => {
			go.AddComponent<UICamera>();
			menu = go.AddComponent<GenericMenuController>();
			menu.blackFadePanel = Child<UIPanel>(go, "BlackFade");
			menu.blackFade = menu.blackFadePanel.gameObject;
			menu.loadingObject = new GameObject("Loading");
			menu.loadingObject.transform.parent = go.transform;
			menu.fadeTime = 0.5f;
			menu.mainMenuHolder = mainHolder;
			menu.shopHolder = shopHolder;
			menu.charSelectionHolder = charHolder;
			// Hud indices: 0 main menu, 1 shop, 2 rewards, 3 level select, 4 character selection,
			// the screen numbers the tests compare with menuIndex.
			menu.huds = huds = new GenericHudTweener[5];
			Hud(go, "ShopHud", out huds[1]);
			Hud(go, "RewardsHud", out huds[2]);
			BuildMainMenu(Hud(go, "MainMenuHud", out huds[0]));
			BuildLevelSelect(Hud(go, "LevelSelectHud", out huds[3]));
			BuildHeroSelect(Hud(go, "CharSelectionHud", out huds[4]));
		});
		Run(1.5f);
	}

	void BuildMainMenu(GameObject group)
	{
		MMHandler mm = huds[0].gameObject.AddComponent<MMHandler>();
		mm.menuController = menu;
		foreach (string message in new string[] { "PlayButton", "ShopButton", "RewardsButton", "OptionsButton", "LanguageButton", "ResetButton", "CreditsButton" })
			Button(group, message);
		optionsIcon = buttons["OptionsButton"];
		optionsWindow = new GameObject("OptionsWindow");
		optionsWindow.transform.parent = group.transform;
		// The window starts at OptionsTop's y of 300; opening slides it to OptionsBot at 150, and
		// closing slides it back.
		optionsWindow.transform.localPosition = new Vector3(0, 300, 0);
		mm.optionsWindowTopPos = Child<Transform>(group, "OptionsTop");
		mm.optionsWindowTopPos.localPosition = new Vector3(0, 300, 0);
		mm.optionsWindowBotPos = optionsBotPos = Child<Transform>(group, "OptionsBot");
		optionsBotPos.localPosition = new Vector3(0, 150, 0);
		// Each sound button's Muted sprite is the one the handler colours: alpha 1 while muted, 0
		// otherwise.
		musicMuted = Child<UISprite>(Button(optionsWindow, "MusicButton"), "Muted");
		sfxMuted = Child<UISprite>(Button(optionsWindow, "SFXButton"), "Muted");
		mm.optionsIcon = optionsIcon;
		mm.optionsWindow = optionsWindow;
		mm.musicMuted = musicMuted;
		mm.sfxMuted = sfxMuted;
		mm.resetPanel = resetPanel;
		mm.creditsPanel = creditsPanel;
		mm.resetPopup = resetPopup;
		mm.multiLangPopup = langPopup;
		mm.laLangPopup = resetPanel.transform.Find("LaLangPopup").gameObject;
		mm.creditsPopup = creditsPopup;
		// GetComponentsInChildren with true also takes buttons under inactive objects, so the
		// popups' buttons are listed whether or not they are showing.
		mm.resetButtons = Behaviours(resetPopup, creditsPopup);
		mm.langButtons = Behaviours(langPopup);
	}

	static GenericButtonBehaviour[] Behaviours(params GameObject[] parents)
	{
		List<GenericButtonBehaviour> list = new List<GenericButtonBehaviour>();
		foreach (GameObject parent in parents) list.AddRange(parent.GetComponentsInChildren<GenericButtonBehaviour>(true));
		return list.ToArray();
	}

	void BuildLevelSelect(GameObject group)
	{
		LSHandler ls = huds[3].gameObject.AddComponent<LSHandler>();
		ls.menuController = menu;
		ls.radarName = Child<UISprite>(group, "RadarName");
		// All three share one empty array and there are no mission rows, so this screen has only
		// the radar name and its two buttons.
		ls.radarDots = ls.radarDotsBoss = ls.alarmBoss = new GameObject[0];
		ls.missions = new MissionInfo[0];
		Button(group, "HomeButton");
		Button(group, "CharacterSelectionButton");
	}

	void BuildHeroSelect(GameObject group)
	{
		CSHandler cs = huds[4].gameObject.AddComponent<CSHandler>();
		cs.menuController = menu;
		GameObject boxes = new GameObject("Checkboxes");
		boxes.transform.parent = group.transform;
		string[] firstSkills = { "Slash", "Autoshot", "Fireball" };
		for (int i = 0; i < 3; i++) {
			heroBoxes[i] = Child<UICheckbox>(boxes, "Hero" + i);
			// A shared radioButtonRoot groups the three boxes; index i pairs a box with heroes[i],
			// camPositions[i] and heroPanels[i], as the hero tests check.
			heroBoxes[i].index = i;
			heroBoxes[i].radioButtonRoot = boxes.transform;
			heroPanels[i] = new GameObject("Panel" + i);
			heroPanels[i].transform.parent = group.transform;
			UILabel damage = Child<UILabel>(heroPanels[i], "Damage");
			// Each hero's first skill; the fireball label of hero 2 should read 25 once that hero
			// is picked.
			damage.gameObject.AddComponent<CSSkillStats>().skillId = firstSkills[i];
			if (i == 2) fireballDamage = damage;
		}
		cs.checkBoxes = heroBoxes;
		cs.charPanelsGO = heroPanels;
		cs.characters = new GameObject[] { heroes[0].gameObject, heroes[1].gameObject, heroes[2].gameObject };
		cs.cheeringClips = new AudioClip[] { new AudioClip(), new AudioClip(), new AudioClip() };
		Button(group, "ConfirmSelection");
	}

	[Theory]
	[InlineData("PlayButton", false, 4)]
	[InlineData("PlayButton", true, 3)]
	[InlineData("ShopButton", false, 1)]
	[InlineData("RewardsButton", false, 2)]
	public void AMainMenuButtonSlidesToItsScreenAndIgnoresClicksMeanwhile(string button, bool heroChosen, int screen)
	{
		if (heroChosen) Saved("characterSelected", 1);
		OpenMenu();
		Assert.Equal(Vector3.zero, GroupPosition(0));

		// PlayButton opens character selection (4) until a hero is saved, then level select (3);
		// the other button pressed 0.3 s into the slide is ignored, so the first screen still
		// wins.
		Press(button);
		Run(0.3f);
		Press(button == "ShopButton" ? "RewardsButton" : "ShopButton");
		Run(1.6f);
		Assert.Equal(screen, menu.menuIndex);
		Assert.False(huds[0].gameObject.activeSelf);
		Assert.Equal(new Vector3(0, -1000, 0), GroupPosition(0));
		Assert.True(huds[screen].gameObject.activeSelf);
		Assert.Equal(Vector3.zero, GroupPosition(screen));
		Assert.False(mainHolder.activeSelf);
		// Screens below 3 show the shop holder, 3 and 4 the character holder, and the main holder
		// hides for all of them.
		Assert.Equal(screen < 3, shopHolder.activeSelf);
		Assert.Equal(screen > 2, charHolder.activeSelf);
	}

	[Fact]
	public void HomeButtonGoesBackToTheMainMenu()
	{
		Saved("characterSelected", 1);
		OpenMenu();
		Press("PlayButton");
		Run(1.6f);
		Press("HomeButton");
		Run(1.6f);
		Assert.Equal(0, menu.menuIndex);
		Assert.True(mainHolder.activeSelf);
		Assert.False(charHolder.activeSelf);
		Assert.False(huds[3].gameObject.activeSelf);
		Assert.Equal(Vector3.zero, GroupPosition(0));
	}

	[Fact]
	public void OptionsSlideOutAndMuteMusicAndSoundsUntilUnmuted()
	{
		OpenMenu();
		// The typing AudioSource sits under Dante; it is looked up again after each OpenMenu
		// because the objects are rebuilt.
		AudioSource typing = dante.GetComponentInChildren<AudioSource>();
		Assert.Equal(0.1f, music.volume, 3);
		Assert.Equal(1f, typing.volume);
		Press("OptionsButton");
		Run(0.6f);
		Assert.Equal(optionsBotPos.localPosition, optionsWindow.transform.localPosition);
		Assert.Equal(180f, optionsIcon.transform.localEulerAngles.z, 1);

		Press("MusicButton");
		Press("SFXButton");
		Run(0.3f);
		Assert.Equal(0f, music.volume);
		Assert.Equal(0f, typing.volume);
		Assert.Equal(Color.white, musicMuted.color);
		Assert.Equal(Color.white, sfxMuted.color);

		// Closed and reopened, the game keeps both muted.
		Restart();
		OpenMenu();
		typing = dante.GetComponentInChildren<AudioSource>();
		Assert.Equal(0f, music.volume);
		Assert.Equal(0f, typing.volume);
		Assert.Equal(1f, musicMuted.color.a);
		Assert.Equal(1f, sfxMuted.color.a);

		Press("OptionsButton");
		Run(0.6f);
		Press("MusicButton");
		Press("SFXButton");
		Run(0.3f);
		// Unmuting brings music back to 0.1 and sounds to 1, and saves sfxMuted as 0.
		Assert.Equal(0.1f, music.volume, 3);
		Assert.Equal(1f, typing.volume, 3);
		Assert.Equal(0f, musicMuted.color.a);
		Assert.Equal(0f, PlayerPrefs.GetInt("sfxMuted", 1));
		Press("OptionsButton");
		Run(0.6f);
		Assert.Equal(new Vector3(0, 300, 0), optionsWindow.transform.localPosition);
	}

	[Fact]
	public void ALanguageChoiceIsSavedAndReloadsTheMenuInIt()
	{
		OpenMenu();
		Assert.Equal("Yes", yesLabel.text);
		Assert.Equal("HD-enMenu", menuAtlas.replacement.name);
		// The Arabic choice and sign read joined in every language.
		Assert.Equal("\uFE94\uFEF4\uFE91\uFEAE\uFECC\uFEDF\uFE8D", arabicLabel.text);
		Assert.Equal("\uFEE2\uFECC\uFEE7", sign.text);

		// The language in use only closes the popup.
		Press("LanguageButton");
		Run(0.6f);
		Assert.True(langPopup.activeSelf);
		Press("LangEnButton");
		Run(0.6f);
		Assert.False(resetPanel.gameObject.activeSelf);
		Assert.True(menu != null);

		Press("LanguageButton");
		Run(0.6f);
		// Spanish is saved and applied, the menu is destroyed and the menu scene loads again, so
		// the test rebuilds it with OpenMenu.
		Press("LangEsButton");
		Run(0.6f);
		Assert.Equal("es", PlayerPrefs.GetString("language", ""));
		Assert.Equal("es", LanguageDictionary.currentLanguage);
		Assert.True(menu == null);
		Assert.Equal(MenuScene, Application.loadedLevelName);

		OpenMenu();
		Assert.Equal("Sí", yesLabel.text);
		Assert.Equal("HD-esMenu", menuAtlas.replacement.name);
	}

	[Fact]
	public void ResetWipesTheProgressAndReloadsTheMenuWhileCancelKeepsIt()
	{
		// Seeded progress, including an active potion mission, gives reset something to wipe.
		Saved("playerLevel", 4);
		Saved("availablePotions", 7);
		Saved("characterSelected", 1);
		Saved("selectedCharacter", 2);
		Saved("danteKills", 12);
		Saved("playedTutorial", 1);
		Saved("Potions1Active", 1);
		OpenMenu();
		DataStore store = DataStore.Instance;
		MissionsHandler missions = MissionsHandler.Instance;
		Assert.Single(missions.ActiveMissions);

		Press("ResetButton");
		Run(0.6f);
		// Cancel hides the panel and keeps the saved level and the same DataStore.
		Press("ResetCancelButton");
		Run(0.6f);
		Assert.False(resetPanel.gameObject.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("playerLevel", 0));
		Assert.True(store == DataStore.Instance && store != null);

		Press("ResetButton");
		Run(0.6f);
		Assert.True(resetPopup.activeSelf);
		// Unity's overloaded == makes a destroyed object equal null, which is how the next lines
		// see the menu, DataStore and MissionsHandler destroyed; after reopening, every value is
		// at its default: level 1, 5 potions, no hero, no kills, no tutorial, no missions.
		Press("ResetConfirmButton");
		Run(0.6f);
		Assert.True(menu == null);
		Assert.True(store == null);
		Assert.True(missions == null);

		OpenMenu();
		Assert.True(DataStore.Instance != null && MissionsHandler.Instance != null);
		Assert.Equal(1, PlayerStats.playerLevel);
		Assert.Equal(5, PlayerStats.availablePotions);
		Assert.False(PlayerStats.characterSelected);
		Assert.Equal(0, PlayerStats.selectedCharacter);
		Assert.Equal(0, GlobalStats.danteKills);
		Assert.False(GlobalProgress.playedTutorial);
		Assert.Empty(MissionsHandler.Instance.ActiveMissions);
	}

	[Fact]
	public void CreditsOpenAndClose()
	{
		OpenMenu();
		// Credits show the popup panel with only the credits popup and fade the credits panel
		// fully in; closing hides both panels.
		Press("CreditsButton");
		Run(0.6f);
		Assert.True(creditsPanel.gameObject.activeSelf);
		Assert.Equal(1f, creditsPanel.alpha);
		Assert.True(creditsPopup.activeSelf);
		Assert.False(resetPopup.activeSelf);
		Assert.False(langPopup.activeSelf);

		Press("CreditsCloseButton");
		Run(0.6f);
		Assert.False(creditsPanel.gameObject.activeSelf);
		Assert.False(resetPanel.gameObject.activeSelf);
	}

	[Fact]
	public void PickingAHeroMovesTheCameraAndConfirmingCheersAndStartsTheTutorial()
	{
		OpenMenu();
		Press("PlayButton");
		Run(1.6f);
		Assert.True(heroPanels[0].activeSelf);

		// Clicking hero 2 brings the camera to within 0.1 of camPositions[2], shows panel 2 and
		// hides panel 0.
		Click(heroBoxes[2].gameObject);
		Run(2f);
		Assert.Equal(2, csCamera.index);
		Assert.True(Vector3.Distance(camPositions[2].position, csCamera.transform.position) < 0.1f);
		Assert.True(heroPanels[2].activeSelf);
		Assert.False(heroPanels[0].activeSelf);
		Assert.Equal("25", fireballDamage.text);

		// Confirm saves the hero and its five skills at once and starts the cheer; 0.6 s later the
		// tutorial level 00 is loaded and playedTutorial is saved.
		Press("ConfirmSelection");
		Assert.Equal(2, PlayerPrefs.GetInt("selectedCharacter", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("characterSelected", 0));
		Assert.Equal(new[] { "Fireball", "Frostbolt", "Chainlightning", "Flamewave", "Rainoffire" }, PlayerStats.equippedSkills);
		Assert.True(heroes[2].GetComponentInChildren<AudioSource>().isPlaying);
		Assert.True(heroes[2].IsPlaying("cheeringLoop"));
		Run(0.6f);
		Assert.Equal("00", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("playedTutorial", 0));
	}

	[Fact]
	public void ConfirmingWithoutAClickKeepsTheSavedHeroAndOpensLevelSelectOnceTheTutorialWasPlayed()
	{
		Saved("characterSelected", 1);
		Saved("selectedCharacter", 1);
		Saved("playedTutorial", 1);
		OpenMenu();
		Press("PlayButton");
		Run(1.6f);
		// The character button reopens character selection on the saved hero 1.
		Press("CharacterSelectionButton");
		Run(1.6f);
		Assert.Equal(1, csCamera.index);
		Assert.True(heroPanels[1].activeSelf);

		// With the tutorial already played, confirming keeps hero 1, equips its skills and goes to
		// level select in the same scene.
		Press("ConfirmSelection");
		Run(1.6f);
		Assert.Equal(new[] { "Autoshot", "Multishot", "Rocketlauncher", "Minelauncher", "Grenadelauncher" }, PlayerStats.equippedSkills);
		Assert.Equal(1, PlayerPrefs.GetInt("selectedCharacter", 0));
		Assert.Equal(3, menu.menuIndex);
		Assert.True(huds[3].gameObject.activeSelf);
		Assert.False(huds[4].gameObject.activeSelf);
		Assert.Equal(MenuScene, Application.loadedLevelName);
	}

	[Fact]
	public void PopupButtonsWaitUntilThePopupHasFadedIn()
	{
		Saved("playerLevel", 4);
		OpenMenu();
		Press("ResetButton");
		// 0.2 s is before the popup has faded in, so both presses are ignored: nothing is reset
		// and the panel ends open at full alpha.
		Run(0.2f);
		Press("ResetConfirmButton");
		Press("ResetCancelButton");
		Run(0.6f);
		Assert.True(menu != null);
		Assert.Equal(4, PlayerPrefs.GetInt("playerLevel", 0));
		Assert.True(resetPanel.gameObject.activeSelf);
		Assert.Equal(1f, resetPanel.alpha);

		// While the reset popup is open the language button does not replace it.
		Press("LanguageButton");
		Run(0.6f);
		Assert.True(resetPopup.activeSelf);
		Assert.False(langPopup.activeSelf);
	}

	[Fact]
	public void ArabicLabelsAreShapedGetTheArabicFontsAndMirrorLeftPivots()
	{
		Saved("alreadyPlayed", 1);
		// The saved language is ar before the menu opens, so labels start in Arabic.
		PlayerPrefs.SetString("language", "ar");
		OpenMenu();
		// "نعم" joined (initial, medial, final) and reversed for a left-to-right renderer.
		Assert.Equal("\uFEE2\uFECC\uFEE7", yesLabel.text);
		Assert.Equal("Lubalin", yesLabel.font.name);
		Assert.Equal(UIWidget.Pivot.Right, yesLabel.pivot);
		Assert.Equal("SegoeUI", noLabel.font.name);
		Assert.Equal(UIWidget.Pivot.BottomRight, noLabel.pivot);
		// Text typed into a label is shaped by its ArabicTextFixer.
		Assert.Equal("\uFEAE\uFEF3\uFEEE\uFEC4\uFE97", creditsLabel.text);
		Assert.Equal(UIWidget.Pivot.TopRight, creditsLabel.pivot);
	}

	[Fact]
	public void TheMenuOpensOnTheScreenAskedForOnceThenOnTheMainMenu()
	{
		// A finished level asks for the rewards screen.
		GlobalProgress.menuToActivate = 2;
		OpenMenu();
		// The requested screen is used once: menuToActivate goes back to -1, the rewards hud and
		// shop holder show, and the black fade is off.
		Assert.Equal(-1, GlobalProgress.menuToActivate);
		Assert.Equal(2, menu.menuIndex);
		Assert.True(huds[2].gameObject.activeSelf);
		Assert.False(huds[0].gameObject.activeSelf);
		Assert.True(shopHolder.activeSelf);
		Assert.False(mainHolder.activeSelf);
		Assert.False(menu.blackFade.activeSelf);

		OpenMenu();
		Assert.Equal(0, menu.menuIndex);
		Assert.True(huds[0].gameObject.activeSelf);
		Assert.True(mainHolder.activeSelf);
		Assert.False(shopHolder.activeSelf);
	}
}
