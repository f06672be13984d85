/*
 * Runs the character-selection screen. Awake routes child-button messages here, presets and
 * subscribes the checkboxes, attaches cheering sounds to the first three characters, shows only
 * the first panel and idles every character. A checked checkbox calls StateChange, which records
 * the index and marks that panel's target alpha; Update then sets each panel's active state to
 * match. ConfirmSelection stores the choice and its skill loadout, plays that character's cheer
 * and asks the menu controller for the next menu.
 */
using UnityEngine;

public class CSHandler : MonoBehaviour {

	public GenericMenuController menuController;
	
	private GenericButtonBehaviour[] childButtons;
	public GameObject[] characters;
	
	
	public AudioClip[] cheeringClips;
	private AudioSource[] cheeringClipsDanteAS;
	private AudioSource[] cheeringClipsWyattAS;
	private AudioSource[] cheeringClipsLyleAS;
	
	public UICheckbox[] checkBoxes;
	
	public GameObject[] charPanelsGO;
	private float[] targetAlpha;
	
	private int charIndex;
	
	public UICamera uiCamera;
	
	void Awake(){
		childButtons = GetComponentsInChildren<GenericButtonBehaviour>();
		// Every child button sends its message to this object, so a button message naming a
		// private method such as ConfirmSelection still reaches it through SendMessage.
		for(int i = 0; i < childButtons.Length; i++){
			childButtons[i].targetObject = gameObject;
		}
		
		// One slot per panel, all 0 at first; Update treats 0 as hidden and any other value as
		// shown.
		targetAlpha =new float[charPanelsGO.Length];
		
		for(int i = 0; i < checkBoxes.Length; i++){
			// Only the checkbox at PlayerStats.selectedCharacter starts checked; if that index is
			// outside the array, none does.
			if(i == PlayerStats.selectedCharacter){
				checkBoxes[i].startsChecked = true;
			}
			else{
				checkBoxes[i].startsChecked = false;
			}
			checkBoxes[i].onStateChange += StateChange;
		}
		
		// Indices 0, 1 and 2 pair a clip, a character and a source array, so cheeringClips and
		// characters need at least three entries. The SFXListener added to the first source's
		// object keeps its volume in step with the sound-effect setting.
		cheeringClipsDanteAS = cheeringClipsDanteAS.AttachAudioSources(cheeringClips[0], characters[0].transform, 1f, false);
		cheeringClipsDanteAS[0].gameObject.AddComponent<SFXListener>();
		
		cheeringClipsWyattAS = cheeringClipsWyattAS.AttachAudioSources(cheeringClips[1], characters[1].transform, 1f, false);
		cheeringClipsWyattAS[0].gameObject.AddComponent<SFXListener>();
		
		cheeringClipsLyleAS = cheeringClipsLyleAS.AttachAudioSources(cheeringClips[2], characters[2].transform, 1f, false);
		cheeringClipsLyleAS[0].gameObject.AddComponent<SFXListener>();
		
		// Assumes exactly three panels, one per character.
		charPanelsGO[0].SetActive(true);
		charPanelsGO[1].SetActive(false);
		charPanelsGO[2].SetActive(false);
		
		// set characters to idle
		for(int i = 0; i < characters.Length; i++){
			characters[i].animation.CrossFade("idle", 0);
		}
	}
	
	/// <summary>
	/// Only a checked state acts; an uncheck leaves charIndex and the alphas unchanged. Example:
	/// index 2 with three panels gives targetAlpha {0, 0, 1}, so Update shows only panel 2.
	/// </summary>
	private void StateChange(bool state, int index){
		if(state){
			CSCameraHandler.Instance.index = index;
			charIndex = index;
			for(int i = 0; i < targetAlpha.Length; i++){
				if(i == index){
					targetAlpha[i] = 1;
				}
				else{
					targetAlpha[i] = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// The choice goes both to the static PlayerStats and to PlayerPrefs. equippedSkills is
	/// replaced by a new five-slot array filled for characters 0 to 2; any other index leaves all
	/// five slots null. Menu 3 is requested once the tutorial has been played; otherwise menu 7,
	/// which loads the tutorial scene.
	/// </summary>
	private void ConfirmSelection(){
		PlayerStats.characterSelected = true;
		PlayerPrefs.SetInt("characterSelected", 1);
		
		PlayerStats.selectedCharacter = charIndex;
		PlayerPrefs.SetInt("selectedCharacter", charIndex);
		
		PlayerStats.equippedSkills = new string[5];
		
		switch(charIndex){
		case 0:
			PlayerStats.equippedSkills[0] = "Slash";
			PlayerStats.equippedSkills[1] = "Groundbash";
			PlayerStats.equippedSkills[2] = "Charge";
			PlayerStats.equippedSkills[3] = "Smashingtornado";
			PlayerStats.equippedSkills[4] = "Earthquake";
			StartCoroutine(cheeringClipsDanteAS.PlayClip(0.2f));
			break;
		case 1:
			PlayerStats.equippedSkills[0] = "Autoshot";
			PlayerStats.equippedSkills[1] = "Multishot";
			PlayerStats.equippedSkills[2] = "Rocketlauncher";
			PlayerStats.equippedSkills[3] = "Minelauncher";
			PlayerStats.equippedSkills[4] = "Grenadelauncher";
			StartCoroutine(cheeringClipsWyattAS.PlayClip(0.2f));
			break;
		case 2:
			PlayerStats.equippedSkills[0] = "Fireball";
			PlayerStats.equippedSkills[1] = "Frostbolt";
			PlayerStats.equippedSkills[2] = "Chainlightning";
			PlayerStats.equippedSkills[3] = "Flamewave";
			PlayerStats.equippedSkills[4] = "Rainoffire";
			StartCoroutine(cheeringClipsLyleAS.PlayClip(0.2f));
			break;
		}
		
		characters[charIndex].animation.CrossFade("cheeringLoop", 0.3f);
		
		if(GlobalProgress.playedTutorial){
			menuController.StartCoroutine(menuController.ActivateMenu(3));
		}
		else{
			menuController.StartCoroutine(menuController.ActivateMenu(7));
		}
	}
	
	/// <summary>
	/// SetActive is called only when the current state differs from the target, so panels are not
	/// toggled every frame.
	/// </summary>
	void Update () {
		for(int i =0; i < targetAlpha.Length; i++){
			if(targetAlpha[i] == 0){
				if(charPanelsGO[i].activeSelf){
					charPanelsGO[i].SetActive(false);
				}
			}
			else{
				if(!charPanelsGO[i].activeSelf){
					charPanelsGO[i].SetActive(true);
				}
			}
		}
	}
}
