/*
 * Runs the main menu: play, shop and rewards buttons go to menuController, the options window
 * slides in and out, and sound mutes toggle along with their indicator sprites. One shared overlay
 * panel shows the reset, language or credits popup. resetReady gates that overlay: each opening
 * coroutine sets it only after its 0.5 s fade-in, and the close, confirm and language handlers act
 * only while it is true, so presses during a fade are ignored. On a first run the language popup
 * opens on its own.
 */
using UnityEngine;
using System.Collections;

public class MMHandler : MonoBehaviour {
	
	public GenericMenuController menuController;
	GenericButtonBehaviour[] childButtons;
	/// <summary>
	/// White with zero alpha, so tweening a sprite to it fades the sprite out without tinting it.
	/// </summary>
	Color transparentColor;
	
	
	public GameObject optionsIcon;
	
	public GameObject optionsWindow;
	public Transform optionsWindowTopPos;
	public Transform optionsWindowBotPos;
	bool optionsWindowActive;
	
	public UIPanel resetPanel;
	public UIPanel creditsPanel;
	
	public GenericButtonBehaviour[] resetButtons;
	bool resetReady;
	
	public GameObject resetPopup;
	[HideInInspector]
	public GameObject langPopup;
	public GameObject multiLangPopup;
	public GameObject laLangPopup;
	public GameObject creditsPopup;
	
	
	public GenericButtonBehaviour[] langButtons;
	
	public UISprite sfxMuted,musicMuted;
	
	void Awake()
	{
		transparentColor = new Color(1f,1f,1f,0f);
		
		childButtons = GetComponentsInChildren<GenericButtonBehaviour>();
		
		for (int i = 0; i < childButtons.Length; i++) 
		{
			childButtons[i].targetObject = gameObject;
		}
		
		
		//start muted buttons
		if (SoundHandler.Instance.SFXMuted)
			sfxMuted.color = Color.white;
		else
			sfxMuted.color = transparentColor;
		
		// Each indicator is opaque while its channel is muted and invisible otherwise, the same
		// two colors the audio buttons tween to.
		if (SoundHandler.Instance.MusicMuted)
			musicMuted.color = Color.white;
		else
			musicMuted.color = transparentColor;
		
		
		//articulo de reset
		for (int i = 0; i < langButtons.Length; i++) 
			langButtons[i].targetObject = gameObject;
		
		for (int i = 0; i < resetButtons.Length; i++) 
			resetButtons[i].targetObject = gameObject;
		
		resetPanel.alpha = 0f;
		resetPanel.gameObject.SetActive(false);
		
		creditsPanel.alpha = 0f;
		creditsPanel.gameObject.SetActive(false);
		
		// Only the multi-language popup is ever shown; langPopup must be set here because every
		// popup method toggles it.
		langPopup = multiLangPopup;
		Destroy(laLangPopup);
		
		// alreadyPlayed stays false until a choice passes through LangChangeButton, so the picker
		// reopens on each Awake until then.
		if (!GlobalProgress.alreadyPlayed)
		{
			StartCoroutine(LanguageButton());
		}
	}
	
	void PlayButton()
	{
		if (PlayerStats.characterSelected)
		{
			menuController.StartCoroutine(menuController.ActivateMenu(3,true));
		}
		else
		{
			//character selection
			menuController.StartCoroutine(menuController.ActivateMenu(4,true));
		}
		
	}
	
	void RewardsButton()
	{
		//rewards menu
		menuController.StartCoroutine(menuController.ActivateMenu(2,true));
	}
	
	void ShopButton()
	{
		//shop menu
		menuController.StartCoroutine(menuController.ActivateMenu(1,true));
	}
	
	IEnumerator ResetButton()
	{
		resetPanel.gameObject.SetActive(true);
		resetPopup.SetActive(true);
		langPopup.SetActive(false);
		creditsPopup.SetActive(false);
		
		TweenAlpha.Begin(resetPanel.gameObject, 0.5f, 1f);
	    
	    yield return new WaitForSeconds(0.5f);
	    
	    resetReady = true;
	}
	
	/// <summary>
	/// The gate is cleared before fading, so a second press during the fade-out does nothing. The
	/// panel is deactivated only once the 0.5 s tween is over.
	/// </summary>
	IEnumerator ResetCancelButton()
	{
		if (resetReady)
		{
			resetReady = false;
			TweenAlpha.Begin(resetPanel.gameObject, 0.5f, 0f);
		    yield return new WaitForSeconds(0.5f);
		    resetPanel.gameObject.SetActive(false);
		}
	}
	
	void ResetConfirmButton()
	{
		if (resetReady)
		{
			resetReady = false;
			SaveGame.DeleteAll();
			
			menuController.StartCoroutine(menuController.ActivateMenu(6,true));
		}
	}
	
	IEnumerator CreditsButton()
	{
		// Credits fade in two panels together, the shared backdrop and creditsPanel, and
		// CreditsCloseButton fades and deactivates both.
		resetPanel.gameObject.SetActive(true);
		creditsPanel.gameObject.SetActive(true);
		
		resetPopup.SetActive(false);
		langPopup.SetActive(false);
		creditsPopup.SetActive(true);
		
		TweenAlpha.Begin(resetPanel.gameObject, 0.5f, 1f);
		TweenAlpha.Begin(creditsPanel.gameObject, 0.5f, 1f);
	    
	    yield return new WaitForSeconds(0.5f);
	    
	    resetReady = true;
	}
	
	IEnumerator CreditsCloseButton()
	{
		if (resetReady)
		{
			resetReady = false;
			TweenAlpha.Begin(resetPanel.gameObject, 0.5f, 0f);
			TweenAlpha.Begin(creditsPanel.gameObject, 0.5f, 0f);
		    yield return new WaitForSeconds(0.5f);
		    resetPanel.gameObject.SetActive(false);
		    creditsPanel.gameObject.SetActive(false);
		}
	}
	
	IEnumerator LanguageButton()
	{
		// Unlike the other openers, this one does nothing while a popup is already armed.
		if (!resetReady)
		{
			resetPanel.gameObject.SetActive(true);
			resetPopup.SetActive(false);
			langPopup.SetActive(true);
			creditsPopup.SetActive(false);
			
			TweenAlpha.Begin(resetPanel.gameObject, 0.5f, 1f);
		    
		    yield return new WaitForSeconds(0.5f);
		    
		    resetReady = true;
		}
	}
	
	void LangEnButton()
	{
		StartCoroutine(LangChangeButton("en"));
	}
	void LangEsButton()
	{
		StartCoroutine(LangChangeButton("es"));
	}
	void LangPtbrButton()
	{
		StartCoroutine(LangChangeButton("ptbr"));
	}
	void LangFrButton()
	{
		StartCoroutine(LangChangeButton("fr"));
	}
	void LangItButton()
	{
		StartCoroutine(LangChangeButton("it"));
	}
	void LangRsButton()
	{
		StartCoroutine(LangChangeButton("rs"));
	}
	void LangTkButton()
	{
		StartCoroutine(LangChangeButton("tk"));
	}
	void LangArButton()
	{
		StartCoroutine(LangChangeButton("ar"));
	}
	
	IEnumerator LangChangeButton(string language)
	{
		if (resetReady)
		{
			resetReady = false;
			GlobalProgress.alreadyPlayed = true;
            PlayerPrefs.SetInt("alreadyPlayed", 1);
			
			// Picking the current language only fades the panel out. A different language is
			// saved, applied and followed by activating menu 6, with the panel left as it is.
			if (LanguageDictionary.currentLanguage != language)
			{
                PlayerPrefs.SetString("language", language);
				LanguageDictionary.SetLanguage(language);
				menuController.StartCoroutine(menuController.ActivateMenu(6,true));
			}
			else
			{
				TweenAlpha.Begin(resetPanel.gameObject, 0.5f, 0f);
		    	yield return new WaitForSeconds(0.5f);
		    	resetPanel.gameObject.SetActive(false);
			}
		}
	}
	
	void OptionsButton()
	{
		// Opening slides the window to the bottom position and turns the icon 180 degrees about z;
		// closing reverses both, each over 0.5 s with ease-in-out.
		optionsWindowActive = !optionsWindowActive;
		
		if (optionsWindowActive)
		{
			TweenPosition pTweener = TweenPosition.Begin(optionsWindow, 0.5f, optionsWindowBotPos.localPosition);
			pTweener.method = UITweener.Method.EaseInOut;
			
			TweenRotation rTweener = TweenRotation.Begin(optionsIcon,0.5f, Quaternion.Euler(0,0,180));
			rTweener.method =  UITweener.Method.EaseInOut;
		}
		else
		{
			TweenPosition pTweener = TweenPosition.Begin(optionsWindow, 0.5f, optionsWindowTopPos.localPosition);
			pTweener.method = UITweener.Method.EaseInOut;
			
			TweenRotation rTweener = TweenRotation.Begin(optionsIcon,0.5f, Quaternion.identity);
			rTweener.method =  UITweener.Method.EaseInOut;
		}
	}
	
	#region Audio Buttons
	void MusicButton()
	{
		// The indicator fades over 0.2 s to white when muted and to transparent when not;
		// SFXButton below does the same for effects.
		SoundHandler.Instance.MusicMuted = !SoundHandler.Instance.MusicMuted;
		if (SoundHandler.Instance.MusicMuted)
			TweenColor.Begin(musicMuted.gameObject,0.2f,Color.white);
		else
			TweenColor.Begin(musicMuted.gameObject,0.2f,transparentColor);
	}
	
	void SFXButton()
	{
		SoundHandler.Instance.SFXMuted = !SoundHandler.Instance.SFXMuted;
		if (SoundHandler.Instance.SFXMuted)
			TweenColor.Begin(sfxMuted.gameObject,0.2f,Color.white);
		else
			TweenColor.Begin(sfxMuted.gameObject,0.2f,transparentColor);
	}
	#endregion
}
