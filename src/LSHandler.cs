/*
 * Sets up the level-select screen. It picks or reuses the next level name and shows it on a radar
 * with normal or boss dots and boss alarms. On every enable it plays the radar sound and refreshes
 * the mission slots from MissionsHandler. The chosen level lives in GlobalProgress static fields
 * mirrored into PlayerPrefs. RandomizeLevel runs only while GlobalProgress.levelSelected is false,
 * so reopening the screen keeps the same pick while that flag stays set.
 */
using UnityEngine;

public class LSHandler : MonoBehaviour {
	
	public GenericMenuController menuController;
	GenericButtonBehaviour[] childButtons;
	
	
	public UISprite radarName;
	public GameObject[] radarDots;
	public GameObject[] radarDotsBoss;
	
	public AudioClip radarClip;
    AudioSource[] radarClipAS;
	
	public GameObject[] alarmBoss;
	
	
	public GameObject missionsWindow;
	public Transform missionsWindowTopPos;
	public Transform missionsWindowBotPos;
	bool missionsWindowActive;
	
	public MissionInfo[] missions;
	
	//continue button
	public bool forceLevel;
	/// <summary>
	/// Used only when forceLevel is set. Like any level name it needs at least two characters,
	/// since Awake takes its first two as the radar sprite name.
	/// </summary>
	public string levelName;
	
	void Awake()
	{
		childButtons = GetComponentsInChildren<GenericButtonBehaviour>();
		
		for (int i = 0; i < childButtons.Length; i++) 
		{
			childButtons[i].targetObject = gameObject;
		}
		
		//randomiza o level
		if (!forceLevel)
		{
			if (!GlobalProgress.levelSelected)
				RandomizeLevel();
		}
		else
		{
			GlobalProgress.nextLevelName = levelName;
		}
			
		
		//ativa o dot respectivo de acordo com o level randomizado
		radarName.spriteName = GlobalProgress.nextLevelName.Substring(0,2);
		
		
		// At most one dot is lit, at index lastSelectedLevel - 1: from the boss set when the name
		// contains "b", otherwise from the normal set, with the other set hidden. For example,
		// "b13" with lastSelectedLevel 3 lights radarDotsBoss[2]. radarDotsBoss is indexed with
		// the same i, so it must be at least as long as radarDots.
		for (int i = 0; i < radarDots.Length; i++) 
		{
			if (GlobalProgress.nextLevelName.Contains("b"))
			{
				//BOSS DOTS
				if (i == GlobalProgress.lastSelectedLevel - 1)
					radarDotsBoss[i].SetActive(true);
				else
					radarDotsBoss[i].SetActive(false);
				
				radarDots[i].SetActive(false);
			
			}
			else
			{
				//NORMAL DOTS
				if (i == GlobalProgress.lastSelectedLevel - 1)
					radarDots[i].SetActive(true);
				else
					radarDots[i].SetActive(false);
				
				radarDotsBoss[i].SetActive(false);
			}
		}
		
		
		//ativa os alertas apenas se tiver boss
		if (GlobalProgress.nextLevelName.Contains("b"))
		{
			for (int i = 0; i < alarmBoss.Length; i++) 
			alarmBoss[i].SetActive(true);
		}
		else
		{
			for (int i = 0; i < alarmBoss.Length; i++) 
			alarmBoss[i].SetActive(false);
		}
		
		
		
		
		radarClipAS = AudioSourceExtension.AttachAudioSources(radarClipAS, radarClip, this.transform, 1);
		radarClipAS[0].gameObject.AddComponent<SFXListener>();
	}
	
	void OnEnable()
	{
		StartCoroutine(AudioSourceExtension.PlayClip(radarClipAS,1.5f));
		
		PopulateMissions();
	}
	
	/// <summary>
	/// Builds the name as a boss part followed by one level digit: "0" for no boss, or "b" plus the
	/// boss digit when one is chosen, giving names like "02" or "b31". A boss is possible only
	/// after more than 3 wins and then has chance levelsWon * 0.1, so 5 wins give 0.5 and 10 or
	/// more always pass.
	/// </summary>
	void RandomizeLevel()
	{
		string lName = string.Empty;
		
		GlobalProgress.levelSelected = true;
        PlayerPrefs.SetInt("levelSelected", 1);
		
		
		
		if (GlobalProgress.levelsWon > 3)
		{
			if (Random.Range(0f,1f) < (GlobalProgress.levelsWon * 0.1f))
			{
				//ativa boss
				lName += "b";
				
				//o boss eh aleatorio ou pre determinado?
				if (GlobalProgress.favoredNextBoss.Count > 0)
				{
					if (GlobalProgress.favoredNextBoss[0] != 0)
					{
						lName += (GlobalProgress.favoredNextBoss[0]).ToString();
						GlobalProgress.levelsWon = 0;
                        PlayerPrefs.SetInt("gplevelsWon", 0);
					}
				}
				else
				{
					// After the increment, bossOrder values 1 to 3 are used in turn as the boss
					// digit, and 4 or more picks a random boss from 1 to 3.
					GlobalProgress.bossOrder++;
                    PlayerPrefs.SetInt("bossOrder", GlobalProgress.bossOrder);
					if (GlobalProgress.bossOrder >= 4)
						lName += Random.Range(1,4).ToString();
					else
						lName += GlobalProgress.bossOrder.ToString();
					
					GlobalProgress.levelsWon = 0;
                    PlayerPrefs.SetInt("gplevelsWon", 0);
				}
				
			}
			else
			{
				//sem boss
				lName += "0";
			}
		}
		else
		{
			//sem boss
			lName += "0";
		}
		
		
		// The int overload excludes 4, so this draws 1 to 3 and redraws until the result differs
		// from the last level; for example, a last level of 2 leaves 1 or 3.
		int randLevel = Random.Range(1,4);
		while (randLevel == GlobalProgress.lastSelectedLevel)
		{
			randLevel = Random.Range(1,4);
		}
		lName += randLevel.ToString();
		
		
		GlobalProgress.nextLevelName = lName;
        PlayerPrefs.SetString("nextLevelName", lName);
		GlobalProgress.lastSelectedLevel = randLevel;
        PlayerPrefs.SetInt("lastSelectedLevel",randLevel);
	}
	
	/// <summary>
	/// Adds missions until the active count reaches maxMissionsActive, then fills each UI slot. A
	/// filled slot shows its icon, localized text, progress like "3/10", stars 0 through
	/// missionDifficulty (difficulty 1 shows two) and completion particles. Extra slots show the
	/// placeholder with no stars.
	/// </summary>
	void PopulateMissions()
	{
		//cria novos missions se existe slots vazios
		while (MissionsHandler.Instance.ActiveMissions.Count < MissionsHandler.Instance.maxMissionsActive)
		{
			// A failed add leaves the count unchanged, so without this break the loop would never
			// end.
			bool added = MissionsHandler.Instance.AddMission();
			if (!added)
				break;
		}
		
		//preenche os dados na tela
		for (int i = 0; i < missions.Length; i++)
		{
			//verifica se tem contrato suficiente a ser usado na tela atual
			if (i < MissionsHandler.Instance.ActiveMissions.Count)
			{
				missions[i].missionIcon.spriteName = MissionsHandler.Instance.ActiveMissions[i].missionId;
				LanguageDictionary.SetNGUIString(missions[i].missionDescription,MissionsHandler.Instance.ActiveMissions[i].missionId);
				missions[i].missionProgression.text = MissionsHandler.Instance.ActiveMissionsClass[i].currentProgress.ToString() + "/" + MissionsHandler.Instance.ActiveMissionsClass[i].targetProgress.ToString();
				
				//ativa as stars necessarias e desativa as desnecessarias
				for (int a = 0; a < missions[i].missionStars.Length; a++)
				{
					missions[i].missionStars[a].SetActive(a <= MissionsHandler.Instance.ActiveMissions[i].missionDifficulty);
				}
				
				if (MissionsHandler.Instance.ActiveMissions[i].missionCompleted)
					missions[i].missionCompleted.enableEmission = true;
				else
					missions[i].missionCompleted.enableEmission = false;
			}
			else //mission slot empty
			{
				missions[i].missionIcon.spriteName = "Nomoremissions";
				LanguageDictionary.SetNGUIString(missions[i].missionDescription,"noMoreMissions");
				missions[i].missionProgression.text = string.Empty;
				
				//desativa todas as estrelas
				for (int a = 0; a < missions[i].missionStars.Length; a++)
				{
					missions[i].missionStars[a].SetActive(false);
				}
				
				missions[i].missionCompleted.enableEmission = false;
			}
		}
		
	}
	
	
	
	#region Logica dos Botoes
	
	void CharacterSelectionButton()
	{
		menuController.StartCoroutine(menuController.ActivateMenu(4,false));
	}
	
	void HomeButton()
	{
		menuController.StartCoroutine(menuController.ActivateMenu(0,true));
	}
	
	void PlayButton()
	{
		menuController.StartCoroutine(menuController.ActivateMenu(5,false));	
	}
	
	void PlayButtonDragon()
	{
		menuController.StartCoroutine(menuController.ActivateMenu(6,false));	
	}
	
	void PlayButtonMedusa()
	{
		menuController.StartCoroutine(menuController.ActivateMenu(7,false));	
	}
	
	void MissionWindowButton()
	{
		// The flag starts false, so the first press slides the window to the bottom position and
		// the next one slides it back up.
		missionsWindowActive = !missionsWindowActive;
		
		if (missionsWindowActive)
		{
			TweenPosition pTweener = TweenPosition.Begin(missionsWindow, 0.5f, missionsWindowBotPos.localPosition);
			pTweener.method = UITweener.Method.EaseInOut;
		}
		else
		{
			TweenPosition pTweener = TweenPosition.Begin(missionsWindow, 0.5f, missionsWindowTopPos.localPosition);
			pTweener.method = UITweener.Method.EaseInOut;	
		}
	}
	
	#endregion
	
	
	
}
