/*
 * Drives menu transitions. Awake hides every HUD and picks the start menu from
 * GlobalProgress.menuToActivate, where -1 means menu 0. It then starts InitialSetup, which clears
 * that value, shows the menu behind full black and fades in. Other scripts start ActivateMenu for
 * transitions: indices below 5 swap HUDs within the scene, while 5, 6 and 7 fade to black and
 * change scene.
 */
using UnityEngine;
using System.Collections;

public class GenericMenuController : MonoBehaviour {
	
	[HideInInspector]
	public int menuIndex = 0;
	
	public GameObject blackFade;
	public UIPanel blackFadePanel;
	public GameObject loadingObject;
	public float fadeTime;
	
	public GenericHudTweener[] huds;
	
	public GameObject charSelectionHolder;
	public GameObject mainMenuHolder;
	public GameObject shopHolder;
	
	private bool tweening = false;
	
	private UICamera uiCamera;
	
	void Awake(){
		uiCamera = GetComponent<UICamera>();
		
		for(int i=0;i<huds.Length;i++){
			huds[i].gameObject.SetActive(false);
		}
		
		if(GlobalProgress.menuToActivate==-1){
			menuIndex = 0;
		}
		else{
			menuIndex = GlobalProgress.menuToActivate;
		}
		StartCoroutine(InitialSetup());
	}
	
	IEnumerator InitialSetup(){
		GlobalProgress.menuToActivate = -1;
		// The loading object is hidden only while displayLoading is false; the flag is then set so
		// later scene entries keep the loading object's state.
		if(!GlobalProgress.displayLoading){
			GlobalProgress.displayLoading = true;
			loadingObject.SetActive(false);
		}
		
		blackFadePanel.alpha = 1;
		
		MenuToActivate(menuIndex);
		yield return new WaitForSeconds(0.5f);
		
		huds[menuIndex].gameObject.SetActive(true);
		if(!SoundHandler.Instance.MusicMuted){
			SoundHandler.Instance.MVolume(1);
		}
		
		TweenAlpha.Begin(blackFade, fadeTime, 0);
		yield return new WaitForSeconds(fadeTime);
		
		blackFadePanel.alpha = 0;		
		blackFade.SetActive(false);
	}
	
	/// <summary>
	/// A call made while another transition runs is dropped entirely because of tweening. The UI
	/// camera stays disabled until the transition finishes, which blocks input. Indices below 5
	/// index huds, so huds needs at least five entries. Without useFade, the holders are not
	/// switched; only the HUD changes.
	/// </summary>
	public IEnumerator ActivateMenu(int menuToActivate, bool useFade = false){
		if(!tweening){
			tweening = true;
			uiCamera.enabled = false;
			yield return new WaitForEndOfFrame();
			
			huds[menuIndex].TweenOut();
			
			if(menuToActivate<5){
				if(useFade){
					blackFade.SetActive(true);
					loadingObject.SetActive(false);
					TweenAlpha.Begin(blackFade, fadeTime, 1);
					yield return new WaitForSeconds(fadeTime);
					
					MenuToActivate(menuToActivate);
					
					TweenAlpha.Begin(blackFade, fadeTime, 0);
				}
				huds[menuToActivate].gameObject.SetActive(true);
				
				menuIndex = menuToActivate;
				
				yield return new WaitForSeconds(fadeTime);
				blackFade.SetActive(false);
			}
			else{
				blackFade.SetActive(true);
				loadingObject.SetActive(true);
				TweenAlpha.Begin(blackFade, fadeTime, 1);
				if(!SoundHandler.Instance.MusicMuted){
					SoundHandler.Instance.MVolume(0);
				}
				yield return new WaitForSeconds(fadeTime);
				
				// 5 loads GlobalProgress.nextLevelName and 6 reloads the current scene. 7 records
				// the tutorial as played, also in PlayerPrefs, then loads scene "00". Any index
				// above 7 only fades to black with loading shown.
				if(menuToActivate==5){
					StartCoroutine(SceneChanger.ChangeScene(GlobalProgress.nextLevelName));
				}
				
				if(menuToActivate==6){
					menuToActivate = 0;
					StartCoroutine(SceneChanger.ChangeScene(Application.loadedLevelName));
				}
				
				if(menuToActivate==7){
					menuToActivate = 0;
					GlobalProgress.playedTutorial = true;
					PlayerPrefs.SetInt("playedTutorial", 1);
					StartCoroutine(SceneChanger.ChangeScene("00"));
				}
			}
			
			// Reset after the scene change coroutine is started, not after it completes.
			tweening = false;
			uiCamera.enabled = true;
		}
	}
	
	/// <summary>
	/// 1 and 2 both show the shop, and 3 and 4 both show character selection; any other index
	/// changes nothing.
	/// </summary>
	public void MenuToActivate(int menuToActivate){
		switch(menuToActivate){
		case 0:
			charSelectionHolder.SetActive(false);
			shopHolder.SetActive(false);
			mainMenuHolder.SetActive(true);
			break;
		case 1:
			charSelectionHolder.SetActive(false);
			mainMenuHolder.SetActive(false);
			shopHolder.SetActive(true);
			break;
		case 2:
			charSelectionHolder.SetActive(false);
			mainMenuHolder.SetActive(false);
			shopHolder.SetActive(true);
			break;
		case 3:
			mainMenuHolder.SetActive(false);
			shopHolder.SetActive(false);
			charSelectionHolder.SetActive(true);
			break;	
		case 4:
			mainMenuHolder.SetActive(false);
			shopHolder.SetActive(false);
			charSelectionHolder.SetActive(true);
			break;
		}
	}
}
