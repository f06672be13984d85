/*
 * Builds the helmet reward list for the character the shop camera shows, one row per helmet id
 * from 2 to totalHelmets, unlocked once the player level reaches that id. Equipping writes
 * PlayerStats.equippedHelmet and PlayerPrefs, refreshes the row labels and respawns the model
 * through the matching NPCHelmetHandler. A helmet worn by another character opens a popup, and its
 * confirm or cancel coroutine consumes the pending choice held in equippedCharIndex and
 * itemIdIndex. The character selector swaps entries of buttonIndexes, moves the camera and
 * rebuilds the rows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RewardsHandler : MonoBehaviour 
{
	public GenericMenuController menuController;
	public UILabel currentTitle;
	/// <summary>
	/// Every GenericButtonBehaviour under this object, pointed back here in Start so their messages
	/// reach this handler.
	/// </summary>
	private GenericButtonBehaviour[] childButtons;
	
	public Transform rewardsPanel;
	public Transform rewardsContainer;
	public GameObject rewardPrefab;
	public float itemVerticalSpacing;
	
	/// <summary>
	/// The row for helmet id n sits at index n - 2, since helmet 1 has no row.
	/// </summary>
	private List<RewardsInfo> rewardslist;
	
	public NPCHelmetHandler[] helmetHandlers;
	
	/// <summary>
	/// Character that loses the helmet if the popup is confirmed; -1 when no choice is pending.
	/// </summary>
	private int equippedCharIndex;
	/// <summary>
	/// Helmet id waiting for popup confirmation; -1 when none.
	/// </summary>
	private int itemIdIndex;
	
	public UIPanel popupPanel;
	public UILabel popupPanelLabel;
	public GenericButtonBehaviour[] popupButtons;
	/// <summary>
	/// Never assigned, so it holds 0 and the popup starts fully transparent before fading in.
	/// </summary>
	private float popupPanelAlpha;
	
	public UISprite[] buttonSprites;
	public GameObject csContainer;
	public Transform csContainerTopPos;
	public Transform csContainerBotPos;
	private bool csContainerActive;
	/// <summary>
	/// Slot 0 holds the shown character, slots 1 and 2 the two others offered by the selector
	/// buttons.
	/// </summary>
	private int[] buttonIndexes;
	
	/// <summary>
	/// Stays null until Start runs, which lets OnEnable tell the first activation from later ones.
	/// </summary>
	private GameObject myGameObject;
	
	void Awake()
	{
		/*	SFX	*/
		equipClipAS = equipClipAS.AttachAudioSources(equipClip, transform);
		equipClipAS[0].gameObject.AddComponent<SFXListener>();
		
		// The popup's confirm and cancel buttons send their messages to this object.
		for(int i = 0; i < popupButtons.Length; i++)
			popupButtons[i].targetObject = gameObject;
		
		// The popup stays hidden and transparent until EquipItem finds a helmet worn by another
		// character.
		popupPanel.alpha = popupPanelAlpha;
		popupPanel.gameObject.SetActive(false);
	}
	
	public AudioClip equipClip;
	private AudioSource[] equipClipAS;
	
	private Color whiteColor = Color.white;
	private Color greyColor = Color.grey;
	private Color blackColor = Color.black;
	private Color titleColor = new Color(1.0f, 0.85f, 0.25f, 1.0f);
	private Color titleLockedColor = new Color(0.65f, 0.4f, 0.0f, 1.0f);
	void Start () 
	{
		myGameObject = gameObject;
		childButtons = GetComponentsInChildren<GenericButtonBehaviour>();
		for(int i = 0; i < childButtons.Length; i++)
			childButtons[i].targetObject = myGameObject;
		// Title keys use the two-digit level, clamped to totalHelmets: level 3 reads tt03 and
		// tb03, and any level above the last helmet reuses the last title.
		if (PlayerStats.playerLevel <= DataStore.Instance.totalHelmets)
		{
			LanguageDictionary.ConvertNGUIString(currentTitle, LanguageDictionary.stringValues["tt" + PlayerStats.playerLevel.ToString("D2")] + " " + LanguageDictionary.stringValues["tb" + PlayerStats.playerLevel.ToString("D2")]);
		}
		else
		{
			LanguageDictionary.ConvertNGUIString(currentTitle, LanguageDictionary.stringValues["tt" + DataStore.Instance.totalHelmets.ToString("D2")] + " " + LanguageDictionary.stringValues["tb" + DataStore.Instance.totalHelmets.ToString("D2")]);
		}
		
		if (currentTitle.text.Length > 24)
		{
			currentTitle.transform.localPosition = new Vector3(
				currentTitle.transform.localPosition.x,
				-42.0f,
				currentTitle.transform.localPosition.z);
		}
		else
		{ 
			currentTitle.transform.localPosition = new Vector3(
				currentTitle.transform.localPosition.x,
				-42.0f,
				currentTitle.transform.localPosition.z);
		}
		PopulateRewards();
	}
	
	void OnEnable()
	{
		// Drop any popup choice left pending from an earlier visit.
		equippedCharIndex = -1;
		itemIdIndex = -1;
		
		// The camera, and through its index the rows, start on the selected character.
		ShopCameraHandler.Instance.index = PlayerStats.selectedCharacter;
		buttonIndexes = new int[3];
		buttonIndexes[0] = PlayerStats.selectedCharacter;
		
		// Fill slots 1 and 2 with the other two characters: selected 1 gives [1, 0, 2], selected 2
		// gives [2, 1, 0].
		switch(PlayerStats.selectedCharacter)
		{
		case 0:
			buttonIndexes[1] = 1;
			buttonIndexes[2] = 2;
			break;
		case 1:
			buttonIndexes[1] = 0;
			buttonIndexes[2] = 2;
			break;
		case 2:
			buttonIndexes[1] = 1;
			buttonIndexes[2] = 0;
			break;
		}
		
		for(int i = 0; i < buttonSprites.Length; i++)
		{
			// The shown character's sprite carries the on suffix, such as 1on.
			if(i == 0)
				buttonSprites[i].spriteName = buttonIndexes[i].ToString() + "on";
			else
				buttonSprites[i].spriteName = buttonIndexes[i].ToString();
		}
		
		// Rows are rebuilt for the character shown again; the first time, Start builds them.
		if (myGameObject != null)
			PopulateRewards();
	}
	
	private void PopulateRewards()
	{
		// GetComponentsInChildren also returns the container's own Transform, hence the check that
		// keeps it.
		Transform[] childs = rewardsContainer.GetComponentsInChildren<Transform>();
		for(int i = 0; i < childs.Length; i++)
		{
			if(childs[i] != rewardsContainer)
				GameObject.Destroy(childs[i].gameObject);
		}
		
		// Helmet ids 2 through totalHelmets each get a row; with totalHelmets 5 the loop runs i =
		// 1 to 4 for ids 2 to 5.
		rewardslist = new List<RewardsInfo>(DataStore.Instance.totalHelmets);
		for (int i = 1; i < DataStore.Instance.totalHelmets; i++)
		{
			GameObject itemGO = (GameObject)Instantiate(rewardPrefab, rewardsContainer.position, rewardsContainer.rotation);
			itemGO.transform.parent = rewardsContainer;
			itemGO.transform.localScale = Vector3.one;
			// First row at y 0, each next one itemVerticalSpacing lower.
			itemGO.transform.localPosition = new Vector3(0.0f, -(i-1) * itemVerticalSpacing, 0.0f);

			RewardsInfo info = itemGO.GetComponent<RewardsInfo>();
			rewardslist.Add(info);
			// The row's button carries its helmet id and reports clicks to this handler.
			info.buttonBehaviour.itemIndex = i + 1;
			info.buttonBehaviour.targetObject = myGameObject;
			
			// The row is added to rewardslist first, because InitializeItem reads it back at
			// itemId - 2.
			InitializeItem(i + 1);
		}
	}
	
	private void InitializeItem(int itemId)
	{
		RewardsInfo info = rewardslist[itemId - 2];
		string index = itemId.ToString("D2");
		info.levelLabel.text = LanguageDictionary.stringValues["lv"] + index;
		// Unlocked once the player level is at least the helmet id: at level 4, ids 2 to 4 are
		// open and 5 onward are locked.
		if (PlayerStats.playerLevel >= itemId)
		{
			info.iconSprite.spriteName = index;
			info.titleTop.color = titleColor;
			info.titleBot.color = titleColor;
			LanguageDictionary.ConvertNGUIString(info.titleTop, LanguageDictionary.stringValues["tt" + index]);
			LanguageDictionary.ConvertNGUIString(info.titleBot, LanguageDictionary.stringValues["tb" + index]);
			info.levelLabel.color = whiteColor;
			info.background.color = whiteColor;
			info.button.isEnabled = true;
			info.buttonLabel.color = whiteColor;
			info.buttonCollider.enabled = true;
			
			// The label offers unequip only for the helmet the shown character wears now.
			if(PlayerStats.equippedHelmet[ShopCameraHandler.Instance.index] == itemId)
			{
				LanguageDictionary.SetNGUIString(info.buttonLabel, "unequip");
			}
			else
			{
				LanguageDictionary.SetNGUIString(info.buttonLabel, "equip");
			}
		}
		else
		{
			// Locked rows hide icon and title behind placeholder strings and disable the button
			// and its collider.
			info.iconSprite.spriteName = "00";
			info.titleTop.color = titleLockedColor;
			info.titleBot.color = titleLockedColor;
			LanguageDictionary.SetNGUIString(info.titleTop, "ttunknown");
			LanguageDictionary.SetNGUIString(info.titleBot, "tbunknown");
			info.levelLabel.color = greyColor;
			info.background.color = greyColor;
			info.button.isEnabled = false;
			info.buttonLabel.color = blackColor;
			LanguageDictionary.SetNGUIString(info.buttonLabel, "locked");
			info.buttonCollider.enabled = false;
		}
	}
	
	/// <summary>
	/// Refreshes button labels before PlayerStats.equippedHelmet changes: it still reads the old
	/// helmet to reset that row to equip, then marks itemId as unequip. Id 1 has no row and is
	/// skipped on either side, so UpdateItem(1) only resets the old row.
	/// </summary>
	private void UpdateItem(int itemId)
	{
		RewardsInfo info = null;
		
		if(PlayerStats.equippedHelmet[ShopCameraHandler.Instance.index] != 1)
		{
			info = rewardslist[PlayerStats.equippedHelmet[ShopCameraHandler.Instance.index] - 2];
			info.button.isEnabled = true;
			info.buttonLabel.color = whiteColor;
			LanguageDictionary.SetNGUIString(info.buttonLabel, "equip");
			info.buttonCollider.enabled = true;
		}
		
		if (itemId != 1)
		{
			info = rewardslist[itemId - 2];
			info.button.isEnabled = true;
			info.buttonLabel.color = whiteColor;
			LanguageDictionary.SetNGUIString(info.buttonLabel, "unequip");
			info.buttonCollider.enabled = true;
		}
	}
	
	private void EquipItem(int itemId)
	{
		// Checks every character's equipped helmet; a match on the shown character unequips, a
		// match on another asks through the popup, and no match equips directly.
		bool inUse = false;

		for(int i = 0; i < PlayerStats.equippedHelmet.Length; i++)
		{
			if(PlayerStats.equippedHelmet[i] == itemId)
			{
				inUse = true;

				if(i == ShopCameraHandler.Instance.index)
				{
					equipClipAS.PlayClip();
					UpdateItem(1);
					// Unequipping stores helmet 1, which has no row, and saves it under
					// equippedHelmet plus the character index.
					PlayerStats.equippedHelmet[ShopCameraHandler.Instance.index] = 1;
					PlayerPrefs.SetInt("equippedHelmet" + ShopCameraHandler.Instance.index, 1);
						
					helmetHandlers[ShopCameraHandler.Instance.index].EquipHelmet();
				}
				else
				{
					string charName = string.Empty;
					switch(i)
					{
						case 0:
							charName = LanguageDictionary.stringValues["dante"];
							break;
						case 1:
							charName = LanguageDictionary.stringValues["wyatt"];
							break;
						case 2:
							charName = LanguageDictionary.stringValues["lyle"];
							break;
					}
					string shownCharName = string.Empty;
	
					switch(ShopCameraHandler.Instance.index)
					{
					case 0:
						shownCharName = LanguageDictionary.stringValues["dante"];
						break;
					case 1:
						shownCharName = LanguageDictionary.stringValues["wyatt"];
						break;
					case 2:
						shownCharName = LanguageDictionary.stringValues["lyle"];
						break;
					}
						
					// The popup text fills the itemInUse format with the current wearer's name and
					// the shown character's name.
					LanguageDictionary.ConvertNGUIString(popupPanelLabel, string.Format(LanguageDictionary.stringValues["itemInUse"], charName, shownCharName));
					popupPanel.gameObject.SetActive(true);
					TweenAlpha.Begin(popupPanel.gameObject, 0.5f, 1.0f);
					
					// Remembered so EquipItemConfirm can take the helmet from that character and
					// give it to the shown one.
					equippedCharIndex = i;
					itemIdIndex = itemId;
				}
			}
		}
		
		if(!inUse)
		{
			// UpdateItem runs before the assignment so it can still find and reset the old
			// helmet's row.
			equipClipAS.PlayClip();
			UpdateItem(itemId);
			GlobalStats.HatEquip();
			PlayerStats.equippedHelmet[ShopCameraHandler.Instance.index] = itemId;
			PlayerPrefs.SetInt("equippedHelmet" + ShopCameraHandler.Instance.index, itemId);
			
			helmetHandlers[ShopCameraHandler.Instance.index].EquipHelmet();
		}
	}
	
	/// <summary>
	/// Confirm path: strips the helmet from the other character, equips it on the shown one the
	/// same way EquipItem's direct path does, then fades the popup out.
	/// </summary>
	private IEnumerator EquipItemConfirm()
	{
		if(equippedCharIndex != -1)
		{
			PlayerStats.equippedHelmet[equippedCharIndex] = 1;
			PlayerPrefs.SetInt("equippedHelmet" + equippedCharIndex, 1);
				
			helmetHandlers[equippedCharIndex].EquipHelmet();
		}
		
		if(itemIdIndex != -1)
		{
			equipClipAS.PlayClip();
			UpdateItem(itemIdIndex);
			GlobalStats.HatEquip();
			PlayerStats.equippedHelmet[ShopCameraHandler.Instance.index] = itemIdIndex;
			PlayerPrefs.SetInt("equippedHelmet" + ShopCameraHandler.Instance.index, itemIdIndex);
			
			helmetHandlers[ShopCameraHandler.Instance.index].EquipHelmet();
		}
		
		equippedCharIndex = -1;
		itemIdIndex = -1;
		
		TweenAlpha.Begin(popupPanel.gameObject, 0.5f, 0.0f);
		// Deactivate only after the 0.5 second fade has had time to finish.
		yield return new WaitForSeconds(0.5f);
		popupPanel.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Cancel path: forgets the pending choice and fades the popup out without changing any helmet.
	/// </summary>
	private IEnumerator EquipItemCancel()
	{
		equippedCharIndex = -1;
		itemIdIndex = -1;
		
		TweenAlpha.Begin(popupPanel.gameObject, 0.5f, 0.0f);
		yield return new WaitForSeconds(0.5f);
		popupPanel.gameObject.SetActive(false);
	}
	
	void HomeButton()
	{
		// The coroutine runs on menuController, so its life is tied to that object rather than
		// this one.
		menuController.StartCoroutine(menuController.ActivateMenu(0, true));
	}
	
	void CSMainButton()
	{
		// Each call flips the selector open or closed, sliding csContainer over 0.5 seconds.
		csContainerActive = !csContainerActive;
		
		if(csContainerActive)
		{
			TweenPosition.Begin(csContainer, 0.5f, csContainerTopPos.localPosition).method = UITweener.Method.EaseInOut;
		}
		else
		{
			TweenPosition.Begin(csContainer, 0.5f, csContainerBotPos.localPosition).method = UITweener.Method.EaseInOut;
		}
	}
	
	void CSTopButton()
	{
		// Sprites are renamed from the values before the swap: with [1, 0, 2], slot 1 shows 1 and
		// slot 0 shows 0on, then the array becomes [0, 1, 2].
		ShopCameraHandler.Instance.index = buttonIndexes[1];
		buttonSprites[1].spriteName = buttonIndexes[0].ToString();
		buttonSprites[0].spriteName = buttonIndexes[1].ToString() + "on";
		
		int tempIndex = buttonIndexes[1];
		buttonIndexes[1] = buttonIndexes[0];
		buttonIndexes[0] = tempIndex;
		
		// Rows are rebuilt because their unlock and equip labels depend on the camera's character;
		// CSMainButton then toggles the selector back.
		PopulateRewards();
		
		CSMainButton();
	}
	
	void CSBotButton()
	{
		// Same as CSTopButton, trading slot 2 with slot 0.
		ShopCameraHandler.Instance.index = buttonIndexes[2];
		buttonSprites[2].spriteName = buttonIndexes[0].ToString();
		buttonSprites[0].spriteName = buttonIndexes[2].ToString() + "on";
		
		int tempIndex = buttonIndexes[2];
		buttonIndexes[2] = buttonIndexes[0];
		buttonIndexes[0] = tempIndex;
		
		PopulateRewards();
		
		CSMainButton();
	}
}
