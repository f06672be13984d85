/*
 * Runs the in-game pause overlay. PauseGame flips the paused state and, in one step, stops or
 * restores game time, lowers or restores unmuted volumes, and slides the pause panel, fade sprite,
 * play and pause icons and missions window in or out. Mission slots are filled once in Awake, and
 * only their progress text is refreshed on each pause. RetryButton and HomeButton fade a black
 * overlay to full alpha before loading a scene.
 */
using UnityEngine;
using System.Collections;

public class PauseHandler : MonoBehaviour 
{
	bool paused;
	public float pausedVolume;
	public Transform initialPos, finalPos;
	public GameObject pauseObject;
	public UISprite pauseFade,playButton,pauseButton,sfxMuted,musicMuted;
	
	Color transparentColor;
	
	//sistema de contratos
	public GameObject missionsWindow;
	public Transform missionsWindowTopPos;
	public Transform missionsWindowBotPos;
	public MissionInfo[] missions;
	
	//color overlay para retry e home
	public GameObject blackFadeObject;
	public UIPanel blackFadePanel;
	
	
	
	//GETTERS AND SETTERS
	static PauseHandler instance;
	public bool Paused
	{
		get { return paused; }
	}
	
	/// <summary>
	/// Falls back to a scene search when read before this Awake has run or after the stored object
	/// is destroyed.
	/// </summary>
	public static PauseHandler Instance
	{
		get
		{
			if (instance == null)
				instance =  FindObjectOfType(typeof(PauseHandler)) as PauseHandler;
			return instance;
		}
	}
	
	
	
	void Awake()
	{
		instance = this;
		PopulateMissionsInitial();
		transparentColor = new Color(1f,1f,1f,0f);
		
		pauseFade.color = transparentColor;
		pauseFade.gameObject.SetActive(false);
		
		missionsWindow.SetActive(false);
		
		//botoes de mudo
		if (SoundHandler.Instance.SFXMuted)
			sfxMuted.color = Color.white;
		else
			sfxMuted.color = transparentColor;
		
		if (SoundHandler.Instance.MusicMuted)
			musicMuted.color = Color.white;
		else
			musicMuted.color = transparentColor;
		
		
	}
	
	
	
	public void PauseGame()
	{
		paused = !paused;
		
		// Started before timeScale changes. When unpausing, timeScale is back to 1 by the end of
		// this call, so the coroutine's 0.5 s WaitForSeconds can elapse and hide the window.
		StartCoroutine(MissionWindowButton(paused));
		
		if (paused)
		{
			UpdateMissions();
			
			Time.timeScale = 0f;
			
			// Muted channels are skipped, so their volume is not set here when pausing or
			// resuming.
			if (!SoundHandler.Instance.SFXMuted)
				SoundHandler.Instance.SFXVolume(pausedVolume);
			
			if (!SoundHandler.Instance.MusicMuted)
				SoundHandler.Instance.MVolume(pausedVolume);
			
			
			TweenPosition pTweener = TweenPosition.Begin(pauseObject, 0.5f, finalPos.localPosition);
			pTweener.method = UITweener.Method.EaseInOut;
			
			
			TweenColor.Begin(playButton.gameObject,0.5f,Color.white);
			TweenColor.Begin(pauseButton.gameObject,0.5f,transparentColor);
			
			pauseFade.gameObject.SetActive(true);
			TweenColor.Begin(pauseFade.gameObject,0.5f,Color.white);
		}
		else
		{
			Time.timeScale = 1f;
			
			if (!SoundHandler.Instance.SFXMuted)
				SoundHandler.Instance.SFXVolume(1f);
			
			if (!SoundHandler.Instance.MusicMuted)
				SoundHandler.Instance.MVolume(1f);
			
			
			TweenPosition pTweener = TweenPosition.Begin(pauseObject, 0.5f, initialPos.localPosition);
			pTweener.method = UITweener.Method.EaseInOut;
			
			TweenColor.Begin(playButton.gameObject,0.5f,transparentColor);
			TweenColor.Begin(pauseButton.gameObject,0.5f,Color.white);
			
			// The fade sprite is deactivated only when its fade-out finishes, via
			// DeactivatePauseFade.
			TweenColor tc = TweenColor.Begin(pauseFade.gameObject,0.5f,transparentColor);
			tc.onFinished += DeactivatePauseFade;
		}
			
		
	}
	
	/// <summary>
	/// Showing activates the window first so it can tween to the top position; hiding tweens it to
	/// the bottom and deactivates it after the 0.5 s tween.
	/// </summary>
	IEnumerator MissionWindowButton(bool activate)
	{
		if (!activate)
		{
			TweenPosition pTweener = TweenPosition.Begin(missionsWindow, 0.5f, missionsWindowBotPos.localPosition);
			pTweener.method = UITweener.Method.EaseInOut;
			
			yield return new WaitForSeconds(0.5f);
			missionsWindow.SetActive(false);
		}
		else
		{
			missionsWindow.SetActive(true);
			
			TweenPosition pTweener = TweenPosition.Begin(missionsWindow, 0.5f, missionsWindowTopPos.localPosition);
			pTweener.method = UITweener.Method.EaseInOut;
		}
	}
	
	/// <summary>
	/// Filled slots only switch off stars above missionDifficulty and never switch any on, and they
	/// disable the completion marker's GameObject. For example, difficulty 1 with four stars hides
	/// stars 2 and 3.
	/// </summary>
	public void PopulateMissionsInitial()
	{
		for (int i = 0; i < missions.Length; i++)
		{
			//verifica se tem contrato suficiente a ser usado na tela atual
			if (i < MissionsHandler.Instance.ActiveMissions.Count)
			{
				missions[i].missionIcon.spriteName = MissionsHandler.Instance.ActiveMissions[i].missionId;
				LanguageDictionary.SetNGUIString(missions[i].missionDescription,MissionsHandler.Instance.ActiveMissions[i].missionId);
				missions[i].missionProgression.text = MissionsHandler.Instance.ActiveMissionsClass[i].currentProgress.ToString() + "/" + MissionsHandler.Instance.ActiveMissionsClass[i].targetProgress.ToString();
				
				for (int a = 0; a < missions[i].missionStars.Length; a++)
				{
					if (a > MissionsHandler.Instance.ActiveMissions[i].missionDifficulty)
						missions[i].missionStars[a].SetActive(false);
				}
				
				missions[i].missionCompleted.gameObject.SetActive(false);
			}
			else
			{
				missions[i].missionIcon.spriteName = "Nomoremissions";
				LanguageDictionary.SetNGUIString(missions[i].missionDescription,"noMoreMissions");
				missions[i].missionProgression.text = string.Empty;
				
				for (int a = 0; a < missions[i].missionStars.Length; a++)
				{
					missions[i].missionStars[a].SetActive(false);
				}
				
				missions[i].missionCompleted.enableEmission = false;
			}
		}
		
	}
	
	/// <summary>
	/// Refreshes just the current/target text, for example "4/10"; icons, stars and descriptions
	/// keep what PopulateMissionsInitial set.
	/// </summary>
	public void UpdateMissions()
	{
		for (int i = 0; i < missions.Length; i++)
		{
			//verifica se tem contrato suficiente a ser usado na tela atual
			if (i < MissionsHandler.Instance.ActiveMissions.Count)
				missions[i].missionProgression.text = MissionsHandler.Instance.ActiveMissionsClass[i].currentProgress.ToString() + "/" + MissionsHandler.Instance.ActiveMissionsClass[i].targetProgress.ToString();
		}
	}
	
	#region Audio Buttons
	public void SFXButton()
	{
		SoundHandler.Instance.SFXMuted = !SoundHandler.Instance.SFXMuted;
		if (SoundHandler.Instance.SFXMuted)
			TweenColor.Begin(sfxMuted.gameObject,0.2f,Color.white);
		else
			TweenColor.Begin(sfxMuted.gameObject,0.2f,transparentColor);
	}
	
	public void MusicButton()
	{
		SoundHandler.Instance.MusicMuted = !SoundHandler.Instance.MusicMuted;
		if (SoundHandler.Instance.MusicMuted)
			TweenColor.Begin(musicMuted.gameObject,0.2f,Color.white);
		else
			TweenColor.Begin(musicMuted.gameObject,0.2f,transparentColor);
	}
	#endregion
	
	#region Retry e Home
	
	/// <summary>
	/// Checks the panel's alpha each frame rather than waiting a fixed time, so the reload happens
	/// only once the overlay is fully opaque. blackFadePanel must reach alpha 1 through this tween,
	/// or the loop never ends.
	/// </summary>
	public IEnumerator RetryButton()
	{
		blackFadeObject.SetActive(true);
		TweenAlpha.Begin(blackFadeObject, 0.5f, 1f);
		
		GlobalProgress.menuToActivate = 0;
		
		if (!SoundHandler.Instance.MusicMuted)
			SoundHandler.Instance.MVolume(0f);
		
		while (blackFadePanel.alpha < 1f)
		{
			print(blackFadePanel.alpha);
			yield return new WaitForEndOfFrame();
		}
		
		
		
		GlobalProgress.displayLoading = true;
		// Reloads the current scene, restarting the level.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Same fade and wait as RetryButton, then loads the menu scene by name.
	/// </summary>
	public IEnumerator HomeButton()
	{
		blackFadeObject.SetActive(true);
		TweenAlpha.Begin(blackFadeObject, 0.5f, 1f);
		
		GlobalProgress.menuToActivate = 0;
		
		if (!SoundHandler.Instance.MusicMuted)
			SoundHandler.Instance.MVolume(0f);
		
		while (blackFadePanel.alpha < 1f)
		{
			yield return new WaitForEndOfFrame();
		}
		
		GlobalProgress.displayLoading = true;
		Application.LoadLevel("0.1 - Menu");
	}
	
	
	/// <summary>
	/// Matches the onFinished callback signature, which passes the finished tweener; the argument
	/// is unused.
	/// </summary>
	public void DeactivatePauseFade(UITweener tween)
	{
		pauseFade.gameObject.SetActive(false);
	}
	#endregion
}
