/*
 * Runs the end-of-level screen. FinishLevel is the public entry point: it records win statistics,
 * credits the gold (scaled by player level), builds the mission rows and starts RunLevelFinisher.
 * That coroutine shows the win or loss banner, slides in the panels and counts the gold label up.
 * It then fills the XP bar, flies the stars of completed missions into it and, after a level-up
 * with a reward, shows the reward before sliding in the right container. The button coroutines
 * fade to black and then change scene. State moves through static PlayerStats, GlobalProgress and
 * GlobalStats, and through missionsCompleted, newMissions and totalStars, which PopulateMissions
 * fills for FillMissionsXP and FinishStars.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// This function is in charge of the logic at the end of a level. 
/// </summary>
public class LFHandler : MonoBehaviour 
{
	/// <summary>
	/// Root panel of the end screen. It is hidden once the opening fade ends and shown again by
	/// RunLevelFinisher.
	/// </summary>
	public GameObject lfPanel;

	public GameObject topContainer;
	public GameObject botContainer;
	public GameObject rightContainer;
	public GameObject missionContainer;

	public GameObject missionPrefab;
	public Transform missionXpPosition;
	/// <summary>
	/// Rows of the missions completed this level, in row order. It stays null until
	/// PopulateMissions runs, and FillMissionsXP reads it afterwards.
	/// </summary>
	List<MissionInfo> missionsCompleted = null;
	/// <summary>
	/// Rows created to replace completed missions. They start off screen at x -1000 and
	/// FillMissionsXP slides them in.
	/// </summary>
	List<GameObject> newMissions = null;
	/// <summary>
	/// Sum of difficulty + 1 over the completed missions, which is the count of stars shown on
	/// them.
	/// </summary>
	int totalStars = 0;
	/// <summary>
	/// Set by the first FinishStars call that ends its wait, so the star XP is granted only once
	/// however many stars fly.
	/// </summary>
	bool starXpStarted = false;

	public float tweenTime;
	public UISprite nextButton;

	public GameObject rewardContainer;
	public UILabel rewardTitleTop;
	public UILabel rewardTitleBot;
	public UILabel rewardTitleLevel;
	public UISprite rewardIcon;
	public GameObject rewardBackgroundContainer;

	public UILabel playerLevel;
	public UILabel goldLabel;

	public UISprite xpBar;
	public UILabel xpBarMaxLabel;
	public ParticleSystem maxLevelParticles;
	public ParticleSystem[] levelUpParticles;
	bool leveledUp = false;

	public UISprite endLevelMessage;
	public GameObject endLevelMessageContainer;

	public GameObject blackFadePanel;
	public UIPanel blackFadePanelComponent;

	GenericButtonBehaviour[] childButtons;

	/// <summary>
	/// Gold before this level's reward, the starting point of the gold label count-up.
	/// </summary>
	float tempPlayerGold;

	public AudioClip goldLoop;
	/// <summary>
	/// Each clip gets its own array of sources from AttachAudioSources, and the first source of
	/// each array gets an SFXListener in Awake.
	/// </summary>
	AudioSource[] goldLoopAS;
	public AudioClip xpLoop;
	AudioSource[] xpLoopAS;
	public AudioClip levelUpClip;
	AudioSource[] levelUpClipAS;
	public AudioClip winClip;
	AudioSource[] winClipAS;
	public AudioClip lossClip;
	AudioSource[] lossClipAS;
	public AudioClip starClip;
	AudioSource[] starClipAS;
	public AudioClip newMissionClip;
	AudioSource[] newMissionClipAS;
	public AudioClip newRewardClip;
	AudioSource[] newRewardClipAS;

	static LFHandler instance ;
	/// <summary>
	/// Returns the instance set in Awake; if none is set yet, it searches the scene once for an
	/// LFHandler.
	/// </summary>
	public static LFHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(LFHandler)) as LFHandler;
			}
			return instance;
		}
	}
	
	void Awake()
	{
		instance = this;

		newMissions = new List<GameObject>();

		// The banner waits off screen at the left. RunLevelFinisher slides it to the centre and
		// then out to the right at x 1000.
		endLevelMessageContainer.transform.localPosition = new Vector3(-1000, 0, 0);
		endLevelMessageContainer.SetActive(false);

		InitialPosAssignment();

		goldLoopAS = goldLoopAS.AttachAudioSources(goldLoop, transform);
		goldLoopAS[0].gameObject.AddComponent<SFXListener>();

		xpLoopAS = xpLoopAS.AttachAudioSources(xpLoop, transform);
		xpLoopAS[0].gameObject.AddComponent<SFXListener>();

		levelUpClipAS = levelUpClipAS.AttachAudioSources(levelUpClip, transform, 3, false);
		levelUpClipAS[0].gameObject.AddComponent<SFXListener>();

		winClipAS = winClipAS.AttachAudioSources(winClip, transform, 1, false);
		winClipAS[0].gameObject.AddComponent<SFXListener>();
		
		lossClipAS = lossClipAS.AttachAudioSources(lossClip, transform, 1, false);
		lossClipAS[0].gameObject.AddComponent<SFXListener>();

		// One source per star for up to three stars per mission slot, plus one. With 3 slots that
		// makes 10 sources.
		starClipAS = starClipAS.AttachAudioSources(starClip, transform, MissionsHandler.Instance.maxMissionsActive * 3 + 1);
		starClipAS[0].gameObject.AddComponent<SFXListener>();

		newMissionClipAS = newMissionClipAS.AttachAudioSources(newMissionClip, transform, 1, false);
		newMissionClipAS[0].gameObject.AddComponent<SFXListener>();

		newRewardClipAS = newRewardClipAS.AttachAudioSources(newRewardClip, transform, 1, false);
		newRewardClipAS[0].gameObject.AddComponent<SFXListener>();

		playerLevel.text = PlayerStats.playerLevel.ToString();
		goldLabel.text = PlayerStats.gold.ToString();
	}

	void Start () 
	{
		// Points every GenericButtonBehaviour under lfPanel at this object.
		childButtons = lfPanel.GetComponentsInChildren<GenericButtonBehaviour>();
		
		for (int i = 0; i < childButtons.Length; i++)
		{
			childButtons[i].targetObject = gameObject;
		}

		blackFadePanelComponent.alpha = 1; // Poner el valor siempre en 1 al iniciar la escena, para que no se vea nada hasta que las cosas estén listas;

		// Asignar datos segun sean leidos de la info de PlayerStats.
		if (PlayerStats.playerLevel > DataStore.Instance.levelExpRequirements.Length)
		{
			// At max level, the label is made opaque and the bar is drawn full. The requirements
			// table has no entry for a level past its length.
			xpBarMaxLabel.color = new Color(xpBarMaxLabel.color.r, xpBarMaxLabel.color.g, xpBarMaxLabel.color.b, 1);
			xpBar.spriteName = "XP-Bar-Max";
			xpBar.fillAmount = 1;
		}
		else
		{
			xpBarMaxLabel.color = new Color(xpBarMaxLabel.color.r, xpBarMaxLabel.color.g, xpBarMaxLabel.color.b, 0);
			xpBar.spriteName = "XP-Bar";
			// Index is level - 1 because levels start at 1. Example: level 2, 50 experience and a
			// requirement of 200 give a fill of 0.25.
			xpBar.fillAmount = PlayerStats.playerExperience / DataStore.Instance.levelExpRequirements[PlayerStats.playerLevel - 1];
		}

		StartCoroutine(InitialAnimation());
	}

	/// <summary>
	/// Moves the containers off screen before the end of level animations start.
	/// </summary>
	void InitialPosAssignment()
	{
		botContainer.transform.localPosition = new Vector3(0, -1000, 0);
		missionContainer.transform.localPosition = new Vector3(0, -1000, 0);
		rightContainer.transform.localPosition = new Vector3(1000, 0, 0);
		topContainer.transform.localPosition = new Vector3(0, 1000, 0);
		
		rewardContainer.transform.localPosition = new Vector3(-1000, 0, 0);
		rewardContainer.SetActive(false);
	}

	/// <summary>
	/// Waits half a second, then fades the black cover out over tweenTime. It forces the alpha to
	/// exactly 0 and disables the cover, then hides lfPanel until FinishLevel shows it.
	/// </summary>
	IEnumerator InitialAnimation()
	{
		if (!SoundHandler.Instance.MusicMuted)
			SoundHandler.Instance.MVolume(1);
		yield return new WaitForSeconds(.5f);
		
		TweenAlpha.Begin(blackFadePanel, tweenTime, 0);

		yield return new WaitForSeconds(tweenTime);

		blackFadePanelComponent.alpha = 0;
		blackFadePanel.SetActive(false);

		lfPanel.SetActive(false);
	}
	
	/// <summary>
	/// Behaviours for the different buttons on the screen.
	/// </summary>
	IEnumerator HomeButton()
	{
		// The cover is re-enabled because InitialAnimation and RunLevelFinisher turn it off, and
		// the fade tween needs it active.
		blackFadePanel.SetActive(true);
		
		TweenAlpha.Begin(blackFadePanel, tweenTime, 1);

		GlobalProgress.menuToActivate = 0;

		if (!SoundHandler.Instance.MusicMuted)
			SoundHandler.Instance.MVolume(0);


		// Waiting 1.5 times tweenTime lets the fade to black finish before the scene changes.
		yield return new WaitForSeconds(tweenTime * 1.5f);
		
		StartCoroutine(SceneChanger.ChangeScene("0.1 - Menu"));
	}

	IEnumerator NextButton()
	{
		// After a win, Next goes to the menu scene with menu 3 selected. After a loss the button
		// reads Retry, so the current scene is reloaded.
		if (GlobalStats.lastLevelWon)
		{
			blackFadePanel.SetActive(true);
			
			TweenAlpha.Begin(blackFadePanel, tweenTime, 1);
			
			GlobalProgress.menuToActivate = 3;
			
			if (!SoundHandler.Instance.MusicMuted)
				SoundHandler.Instance.MVolume(0);
			
			yield return new WaitForSeconds(tweenTime * 1.5f);
			
			StartCoroutine(SceneChanger.ChangeScene("0.1 - Menu"));
		}
		else
		{
			blackFadePanel.SetActive(true);
			
			TweenAlpha.Begin(blackFadePanel, tweenTime, 1);
			
			if (!SoundHandler.Instance.MusicMuted)
				SoundHandler.Instance.MVolume(0);
			
			yield return new WaitForSeconds(tweenTime * 1.5f);
			
			StartCoroutine(SceneChanger.ChangeScene(Application.loadedLevel));
		}
	}

	IEnumerator RewardButton()
	{
		blackFadePanel.SetActive(true);
		
		TweenAlpha.Begin(blackFadePanel, tweenTime, 1);
		
		GlobalProgress.menuToActivate = 2;
		
		if (!SoundHandler.Instance.MusicMuted)
			SoundHandler.Instance.MVolume(0);
		
		yield return new WaitForSeconds(tweenTime * 1.5f);
		
		StartCoroutine(SceneChanger.ChangeScene("0.1 - Menu"));
	}

	/// <summary>
	/// Lays out one row per mission slot, 140 units apart starting at y 100. Active missions come
	/// first and "noMoreMissions" placeholders fill the empty slots. Completed missions are removed
	/// from MissionsHandler, and a replacement row is built for each one.
	/// </summary>
	void PopulateMissions()
	{
		missionsCompleted = new List<MissionInfo>();

		int rowIndex = 0;

		for (int i = 0; i < MissionsHandler.Instance.maxMissionsActive; i++)
		{
			// ActiveMissions and ActiveMissionsClass are read at the same index, so each entry of
			// one is taken to match the entry of the other.
			if (i < MissionsHandler.Instance.ActiveMissions.Count)
			{
				GameObject missionObj = (GameObject)Instantiate(missionPrefab);
				missionObj.transform.parent = missionContainer.transform;
				missionObj.transform.localPosition = new Vector3(0, rowIndex * -140 + 100, -1);
				missionObj.transform.localScale = Vector3.one;
				
				MissionInfo missionInfo = missionObj.GetComponent<MissionInfo>();
				missionInfo.missionIcon.spriteName = MissionsHandler.Instance.ActiveMissions[i].missionId;

				LanguageDictionary.SetNGUIString(missionInfo.missionDescription, MissionsHandler.Instance.ActiveMissions[i].missionId);
				missionInfo.missionProgression.text = MissionsHandler.Instance.ActiveMissionsClass[i].currentProgress.ToString() + 
					"/" + MissionsHandler.Instance.ActiveMissionsClass[i].targetProgress.ToString();
				
				// Asignar las estrellas segun la dificultad
				for (int j = 0; j < missionInfo.missionStars.Length; j++)
				{
					// Stars above the difficulty are hidden, so difficulty 0 shows one star and
					// difficulty 2 shows three.
					if (j > MissionsHandler.Instance.ActiveMissions[i].missionDifficulty)
						missionInfo.missionStars[j].SetActive(false);
				}

				if (MissionsHandler.Instance.ActiveMissions[i].missionCompleted)
				{
					// Difficulty 2 adds 3 to totalStars, matching the stars left visible.
					totalStars += MissionsHandler.Instance.ActiveMissions[i].missionDifficulty + 1;
					missionInfo.missionCompleted.enableEmission = true;
					missionsCompleted.Add(missionInfo);

					MissionsHandler.Instance.RemoveActiveMission(MissionsHandler.Instance.ActiveMissions[i].missionId, MissionsHandler.Instance.ActiveMissions[i].missionDifficulty);
					// Removing the mission shifts the next one into index i, so i is held back.
					// rowIndex still advances, so the completed mission keeps its row. Example
					// with 3 slots and the first of 3 completed: rows land at y 100, -40 and -180.
					i--;
				}
				else
				{
					missionInfo.missionCompleted.enableEmission = false;
				}
			}
			else if (rowIndex < MissionsHandler.Instance.maxMissionsActive)
			{
				GameObject missionObj = (GameObject)Instantiate(missionPrefab);
				missionObj.transform.parent = missionContainer.transform;
				missionObj.transform.localPosition = new Vector3(0, rowIndex * -140 + 100, -1);
				missionObj.transform.localScale = Vector3.one;
				
				MissionInfo missionInfo = missionObj.GetComponent<MissionInfo>();
				missionInfo.missionIcon.spriteName = "Nomoremissions";
				
				LanguageDictionary.SetNGUIString(missionInfo.missionDescription, "noMoreMissions");
				missionInfo.missionCompleted.enableEmission = false;
				missionInfo.missionProgression.text = string.Empty;
				
				for (int j = 0; j < missionInfo.missionStars.Length; j++)
				{
					missionInfo.missionStars[j].SetActive(false);
				}
			}
			rowIndex++;
		}

		for (int i = 0; i < missionsCompleted.Count; i++)
		{
			// AddMission reports whether a mission could be added. The new mission is read from
			// the last entry of ActiveMissions.
			if (MissionsHandler.Instance.AddMission())
			{
				GameObject missionObj = (GameObject)Instantiate(missionPrefab);
				missionObj.transform.parent = missionContainer.transform;
				// Placed at the row height of the completed mission it replaces, at x -1000.
				// FillMissionsXP slides it to x 0 once that row is hidden.
				missionObj.transform.localPosition = new Vector3(-1000, missionsCompleted[i].transform.localPosition.y, -1);
				missionObj.transform.localScale = Vector3.one;
				
				MissionInfo missionInfo = missionObj.GetComponent<MissionInfo>();
				missionInfo.missionIcon.spriteName = MissionsHandler.Instance.ActiveMissions[MissionsHandler.Instance.ActiveMissions.Count-1].missionId;

				LanguageDictionary.SetNGUIString(missionInfo.missionDescription, MissionsHandler.Instance.ActiveMissions[MissionsHandler.Instance.ActiveMissions.Count-1].missionId);
				missionInfo.missionCompleted.enableEmission = false;
				missionInfo.missionProgression.text = MissionsHandler.Instance.ActiveMissionsClass[MissionsHandler.Instance.ActiveMissions.Count - 1].currentProgress.ToString() + 
					"/" + MissionsHandler.Instance.ActiveMissionsClass[MissionsHandler.Instance.ActiveMissions.Count - 1].targetProgress.ToString();
				
				// Asignar las estrellas segun la dificultad
				for (int j = 0; j < missionInfo.missionStars.Length; j++)
				{
					if (j > MissionsHandler.Instance.ActiveMissions[MissionsHandler.Instance.ActiveMissions.Count-1].missionDifficulty)
						missionInfo.missionStars[j].SetActive(false);
				}
				
				newMissions.Add(missionObj);
			}
			else
			{
				// With no mission left to add, a placeholder row takes the completed mission's
				// place instead.
				GameObject missionObj = (GameObject)Instantiate(missionPrefab);
				missionObj.transform.parent = missionContainer.transform;
				missionObj.transform.localPosition = new Vector3(-1000, missionsCompleted[i].transform.localPosition.y, -1);
				missionObj.transform.localScale = Vector3.one;
				
				MissionInfo missionInfo = missionObj.GetComponent<MissionInfo>();
				missionInfo.missionIcon.spriteName = "Nomoremissions";
				
				LanguageDictionary.SetNGUIString(missionInfo.missionDescription, "noMoreMissions");
				missionInfo.missionCompleted.enableEmission = false;
				missionInfo.missionProgression.text = string.Empty;
				
				for (int j = 0; j < missionInfo.missionStars.Length; j++)
				{
					missionInfo.missionStars[j].SetActive(false);
				}
				
				newMissions.Add(missionObj);
			}
		}
	}

	/// <summary>
	/// Sets up the info that'll be displayed at the end of the level.
	/// </summary>
	/// <param name="levelWon">If set to <c>true</c> level won.</param>
	public void FinishLevel (bool levelWon = true)
	{
		// Esta función se encarga de inicializar la escena y mostrar las animaciones basandose en el estado del juego. 

		// Se llama el coroutine de la animación
		StartCoroutine(RunLevelFinisher(levelWon));

		if (levelWon)
		{
			nextButton.spriteName = "Nav-Buttons-Next";
			endLevelMessage.spriteName = "Level-Won";

			// Aquí guardamos la informacion de la cantidad de niveles ganados
			GlobalProgress.levelsWon++;
			// Each counter and flag is written to PlayerPrefs as soon as it changes.
			PlayerPrefs.SetInt("gplevelsWon", GlobalProgress.levelsWon);

			GlobalProgress.levelSelected = false;
			PlayerPrefs.SetInt("levelSelected", 0);

			GlobalStats.LevelPlayed();
			GlobalStats.LevelPlayedChain();
			
			// Characters 0 to 2 and levels 1 to 3 each have their own statistic; any other value
			// records none.
			switch (PlayerStats.selectedCharacter)
			{
			case 0:
				GlobalStats.LevelPlayedDante();
				break;
			case 1:
				GlobalStats.LevelPlayedWyatt();
				break;
			case 2:
				GlobalStats.LevelPlayedLyle();
				break;
			}
			
			switch (GlobalProgress.lastSelectedLevel)
			{
			case 1:
				GlobalStats.HQPlayed();
				break;
			case 2:
				GlobalStats.SchoolPlayed();
				break;
			case 3:
				GlobalStats.ForestPlayed();
				break;
			}

			GlobalStats.lastLevelWon = true;
		}
		else
		{
			nextButton.spriteName = "Nav-Buttons-Retry";
			endLevelMessage.spriteName = "Level-Failed";
			GlobalStats.lastLevelWon = false;
		}
		// Se guarda el oro disponible para luego...
		tempPlayerGold = PlayerStats.gold;
		// Gold bonus of 10% per player level: 100 gold at level 5 becomes 150. It is added before the
		// gold is stored; RunLevelFinisher only counts the label up to it.
		GlobalProgress.goldToReceive = GlobalProgress.goldToReceive * (1 + PlayerStats.playerLevel * 0.1f);
		// Se le suma todo el total de oro que se ha ganado en el nivel
		PlayerStats.gold += Mathf.RoundToInt(GlobalProgress.goldToReceive);
		// The same rounded amount is credited and reported, so the statistic matches the gold
		// gained.
		GlobalStats.MoneyAcquired(Mathf.RoundToInt(GlobalProgress.goldToReceive));

		// Guardar el oro en el player prefs
		PlayerPrefs.SetFloat("gold", PlayerStats.gold);
		
		// Runs after the gold is settled. missionsCompleted and newMissions must exist before
		// RunLevelFinisher reaches FillMissionsXP.
		PopulateMissions();
	}

	IEnumerator RunLevelFinisher (bool levelWon)
	{
		StartCoroutine(InterfaceManager.Instance.TweenOut());
		GlobalProgress.levelFinished = true;
		
		// Level before any XP is granted, compared afterwards to tell whether a level-up happened.
		int currentLevel = PlayerStats.playerLevel;
		
		lfPanel.SetActive(true);
		blackFadePanel.SetActive(false);
		
		endLevelMessageContainer.SetActive(true);
		
		// Animación de entrada del cartel de ganar o perder
		TweenPosition.Begin(endLevelMessageContainer, .5f, Vector3.zero).method = UITweener.Method.EaseOut;

		if (levelWon)
		{
			for (int i = 0; i < PlayerStats.activeCharacters.Count; i++)
			{
				PlayerStats.activeCharacters[i].SendMessage("PlayCheering");
			}

			winClipAS.PlayClip();
		}
		else
		{
			lossClipAS.PlayClip();
		}

		yield return new WaitForSeconds(2);
		
		// Animacion de salida del cartel de ganar o perder
		TweenPosition.Begin(endLevelMessageContainer, .5f, new Vector3(1000, 0, 0)).method = UITweener.Method.EaseIn;
		
		// animacion de salida del mensaje al centro de la pantalla y el mostrar la barra de abajo.
		TweenPosition.Begin(botContainer, tweenTime, Vector3.zero).method = UITweener.Method.EaseInOut;
		// The containers slide to their home positions from the off-screen spots set in
		// InitialPosAssignment.
		TweenPosition.Begin(topContainer, tweenTime, Vector3.zero).method = UITweener.Method.EaseInOut;
		TweenPosition.Begin(missionContainer, tweenTime, Vector3.zero).method = UITweener.Method.EaseInOut;
		
		// Waits twice tweenTime, which covers the slide-in of the panels.
		yield return new WaitForSeconds(tweenTime * 2);

		// Empezar la animación del oro
		goldLoopAS.PlayClip();

		float tempGoldToReceive = 0f;
		float percent = 0f;

		// percent rises by twice the frame time, so the count-up takes about half a second.
		// Example: 200 gold and 150 to receive climb from 200 to 350.
		while (percent < 1)
		{
			yield return new WaitForEndOfFrame();
			percent += Time.deltaTime * 2f;

			// Incrementar el label de oro y el gold to receive al tiempo
			tempGoldToReceive = GlobalProgress.goldToReceive * percent;
			goldLabel.text = (tempPlayerGold + tempGoldToReceive).ToString("f0");
		}
		goldLoopAS.StopAllClips();
		// percent can pass 1 on the last frame, so the label is reset to the stored total that
		// FinishLevel already rounded.
		goldLabel.text = PlayerStats.gold.ToString();

		yield return new WaitForSeconds(0.2f);

		// XP bonus of 5% per level. At level 4 the factor is 1.2, so 100 XP becomes 120.
		GlobalProgress.xpToReceive = GlobalProgress.xpToReceive * (1 + PlayerStats.playerLevel * 0.05f);
		
		// Waited on, so the level XP finishes before the star XP starts. The two FillXpBar runs
		// then never overlap.
		yield return StartCoroutine(FillXpBar(GlobalProgress.xpToReceive, 0.01f));
		
		yield return new WaitForSeconds(1);

		// Star XP from FinishStars is not waited on, so it may still be filling when this returns.
		yield return StartCoroutine(FillMissionsXP());

		// After a level-up, waits two seconds so the bar and particles can settle before the
		// reward slides in.
		if (currentLevel != PlayerStats.playerLevel)
		{
			yield return new WaitForSeconds(2);
		}
		
		if (currentLevel != PlayerStats.playerLevel)
		{
			// Rellenar los datos de recompensas de subida de nivel
			yield return StartCoroutine(FillRewardsInfo());
		}
		
		TweenPosition.Begin(rightContainer, tweenTime, Vector3.zero).method = UITweener.Method.EaseInOut;
	}

	/// <summary>
	/// Shows a reward only while the new level is within totalHelmets. The mission list slides out
	/// to the right and is disabled once the reward is in place.
	/// </summary>
	IEnumerator FillRewardsInfo()
	{
		if (PlayerStats.playerLevel <= DataStore.Instance.totalHelmets)
		{
			TweenPosition.Begin(missionContainer, tweenTime, new Vector3(1000, 0, 0));
			rewardContainer.SetActive(true);
			
			// Two-digit level such as "07" for level 7. It forms the keys "tt07" and "tb07" and
			// the icon sprite name.
			string rewardName = PlayerStats.playerLevel.ToString("D2");
			LanguageDictionary.SetNGUIString(rewardTitleTop, "tt" + rewardName);
			LanguageDictionary.SetNGUIString(rewardTitleBot, "tb" + rewardName);
			rewardTitleLevel.text = LanguageDictionary.GetString("lv") + rewardName;
			
			rewardIcon.spriteName = rewardName;
			rewardIcon.transform.localScale = new Vector3(196, 174, 1);
			
			TweenPosition.Begin(rewardContainer, tweenTime, Vector3.zero);
			
			newRewardClipAS.PlayClip();
			
			// PingPong repeats the scale tween back and forth, giving the background a pulse.
			TweenScale tempTween = TweenScale.Begin(rewardBackgroundContainer, tweenTime * 5, new Vector3(.8f, .8f, .8f));
			tempTween.style = UITweener.Style.PingPong;
			tempTween.method = UITweener.Method.EaseInOut;
			
			yield return new WaitForSeconds(tweenTime);
			
			missionContainer.SetActive(false);
		}
	}

	/// <summary>
	/// Flies each visible star of each completed mission to missionXpPosition, 0.3 s apart, then
	/// shrinks that mission row to nothing over one second. After a further second it hides the
	/// completed rows, slides the replacements in and plays the new-mission sound once if there are
	/// any.
	/// </summary>
	IEnumerator FillMissionsXP()
	{
		for (int i = 0; i < missionsCompleted.Count; i++)
		{
			missionsCompleted[i].missionCompleted.enableEmission = false;
			// Unparented so the row's scale-down tween does not move or shrink it.
			missionsCompleted[i].missionCompleted.transform.parent = null;
			
			for (int j = 0; j < missionsCompleted[i].missionStars.Length; j++)
			{
				if (missionsCompleted[i].missionStars[j].activeSelf)
				{
					missionsCompleted[i].missionStars[j].GetComponent<UISprite>().enabled = false;
					
					// Reparented to missionContainer so the tween's local target is applied in
					// that container's space and the star is no longer scaled with its row.
					missionsCompleted[i].missionStars[j].transform.parent = missionContainer.transform;
					
					missionsCompleted[i].missionStarBlow[j].Play();
					missionsCompleted[i].missionStarContinuous[j].Play(true);
					
					TweenPosition.Begin(missionsCompleted[i].missionStars[j].gameObject, 1f, missionXpPosition.localPosition).method = UITweener.Method.EaseIn;
					
					starClipAS.PlayClip();
					
					// FinishStars waits one second, matching the one-second flight tween, before
					// bursting the star.
					StartCoroutine(FinishStars(1, i, j));
					yield return new WaitForSeconds(0.3f);
				}
			}
			
			TweenScale.Begin(missionsCompleted[i].gameObject, 1, Vector3.zero).method = UITweener.Method.EaseIn;
		}
		
		yield return new WaitForSeconds(1);
		
		for (int i = 0; i < missionsCompleted.Count; i++)
		{
			missionsCompleted[i].gameObject.SetActive(false);
		}
		
		for (int i = 0; i < newMissions.Count; i++)
		{
			// Only x changes; y keeps the row height taken from the completed mission.
			TweenPosition.Begin(newMissions[i], 1, new Vector3(0, newMissions[i].transform.localPosition.y, newMissions[i].transform.localPosition.z)).method = UITweener.Method.EaseInOut;
		}
		
		if (newMissions.Count > 0)
		{
			newMissionClipAS.PlayClip();
		}
	}

	/// <summary>
	/// waitTime is 1 from FillMissionsXP. The first star to land starts the star XP fill, which is
	/// not waited on, and every star bursts on arrival and is hidden after a second wait.
	/// </summary>
	IEnumerator FinishStars(float waitTime, int missionIndex, int starIndex)
	{
		yield return new WaitForSeconds(waitTime);

		if (!starXpStarted)
		{
			starXpStarted = true;
			// Each star is worth xpPerStar with a 10% bonus per level. Example: 4 stars, xpPerStar
			// 10 and level 5 give 4 × 10 × 1.5 = 60. The level is read when the star lands, after
			// the level XP was applied.
			StartCoroutine(FillXpBar(totalStars * (MissionsHandler.Instance.xpPerStar * (1 + PlayerStats.playerLevel * .1f)), .01f));

		}

		missionsCompleted[missionIndex].missionStarBlow[starIndex].Play();
		missionsCompleted[missionIndex].missionStarContinuous[starIndex].Stop(true);

		yield return new WaitForSeconds(waitTime);

		missionsCompleted[missionIndex].missionStars[starIndex].SetActive(false);
	}

	/// <summary>
	/// Does nothing at max level. It applies the experience to PlayerStats first, then animates the
	/// bar by increment per frame. totalIncrementPercent counts how far to move in full-bar widths.
	/// </summary>
	IEnumerator FillXpBar(float experienceToReceive, float increment)
	{
		if (PlayerStats.playerLevel <= DataStore.Instance.levelExpRequirements.Length)
		{
			// Al inicio de la animación hacemos el mismo proceso pero sin sonidos y sin animaciones
			int initialLevel = PlayerStats.playerLevel;
			
			// Bar position before this grant, the fraction of the current level already shown.
			float initialPercent = xpBar.fillAmount;
			
			PlayerStats.playerExperience += experienceToReceive;
			
			float totalIncrementPercent = 0f;
			
			// Experience that reaches the requirement levels up, as the full bar below shows. Each
			// pass consumes one level's requirement, and the index is the level minus one because
			// levels start at 1.
			if (PlayerStats.playerExperience >= DataStore.Instance.levelExpRequirements[PlayerStats.playerLevel - 1])
			{
				while (PlayerStats.playerExperience >= DataStore.Instance.levelExpRequirements[PlayerStats.playerLevel - 1])
				{
					PlayerStats.playerExperience -= DataStore.Instance.levelExpRequirements[PlayerStats.playerLevel - 1];
					PlayerStats.playerLevel++;
					PlayerPrefs.SetInt("playerLevel", PlayerStats.playerLevel);
					// Example: requirement 100, 80 XP shown as 0.8, 50 received. That leaves 30
					// left over and level 2, with 0.2 added here. A level-2 requirement of 200
					// then adds 0.15, so the bar moves 0.35.
					totalIncrementPercent += 1 - initialPercent;
					initialPercent = 0f;
					// Reaching the level past the table's end drops the leftover experience and
					// stops, because no next requirement exists.
					if (PlayerStats.playerLevel > DataStore.Instance.levelExpRequirements.Length)
					{
						PlayerStats.playerExperience = 0f;
						break;
					}
				}
				
				if (PlayerStats.playerLevel <= DataStore.Instance.levelExpRequirements.Length)
					totalIncrementPercent += PlayerStats.playerExperience / DataStore.Instance.levelExpRequirements[PlayerStats.playerLevel - 1];
			}
			else
			{
				// Without a level-up, the movement is the new fill minus the current fill.
				// Example: 0.4 to 0.6 moves 0.2.
				totalIncrementPercent = PlayerStats.playerExperience / DataStore.Instance.levelExpRequirements[PlayerStats.playerLevel - 1] - initialPercent;
			}
			
			// Saved with or without a level-up, so no experience is lost when the game closes.
			PlayerPrefs.SetFloat("playerExperience", PlayerStats.playerExperience);

			xpLoopAS.PlayClip();

			while (totalIncrementPercent > 0)
			{
				yield return new WaitForEndOfFrame();
				totalIncrementPercent -= increment;
				
				xpBar.fillAmount += increment;
				
				// Each time the bar crosses full, the shown level rises by one and the bar wraps
				// to its remainder. Past the last level it is pinned full with the max sprite
				// instead.
				if (xpBar.fillAmount >= 1)
				{
					initialLevel++;
					playerLevel.text = initialLevel.ToString();
					
					if (PlayerStats.playerLevel <= DataStore.Instance.levelExpRequirements.Length)
					{
						xpBar.fillAmount -= 1;
					}
					else
					{
						// Esto es asignado cuando se llega al ultimo nivel de experiencia disponible
						maxLevelParticles.Play();
						TweenColor.Begin(xpBarMaxLabel.gameObject, .5f, new Color(xpBarMaxLabel.color.r, xpBarMaxLabel.color.g, xpBarMaxLabel.color.b, 1));
						xpBar.spriteName = "XP-Bar-Max";
						xpBar.fillAmount = 1;
					}
					
					// Only the first particle system that is not playing starts, together with the
					// level-up sound and the GlobalStats.LevelUp call; if all are playing, none of
					// the three happens.
					for (int j = 0; j < levelUpParticles.Length; j++)
					{
						if (!levelUpParticles[j].isPlaying)
						{
							GlobalStats.LevelUp();
							levelUpParticles[j].Play(true);
							levelUpClipAS.PlayClip();
							break;
						}
					}
				}
			}
			// The XP loop sound is stopped once the bar has covered totalIncrementPercent.
			xpLoopAS.StopAllClips();
		}
	}
}
