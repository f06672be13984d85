/*
 * Runs the shop for the character the shop camera shows, listing either that character's weapons
 * or a single potion item inside a scrolling panel. Each list rebuild destroys the old rows and
 * reads DataStore and PlayerStats afresh, and every row's buttons report back to this object with
 * the data needed to find their item. Buying spends gold, equipping changes the character's weapon
 * and stat modifiers, and both save through PlayerPrefs and rebuild the list. The character
 * selector moves the camera, recalculates the health and damage labels and rebuilds the weapon
 * list.
 */
using UnityEngine;

public class ShopHandler : MonoBehaviour 
{
	public GenericMenuController menuController;
	/// <summary>
	/// Filled in Start and pointed back here so tab and selector buttons message this handler.
	/// </summary>
	private GenericButtonBehaviour[] childButtons;

	private Color grayColor;
	private Color whiteColor;

	public Transform panelTransform;
	private UIPanel panelUI;
	/// <summary>
	/// Clip range captured in Start; restoring it together with the panel position returns a
	/// scrolled list to the top.
	/// </summary>
	private Vector4 panelUIStartingClip;
	public Transform shopContainer;
	public GameObject weaponPrefab;
	public GameObject potionPrefab;
	public float itemVerticalSpacing;
	
	public NPCWeaponHandler[] weaponHandlers;
	
	/// <summary>
	/// True while weapons are listed; switching character rebuilds only that list, since the potion
	/// row does not depend on the character.
	/// </summary>
	private bool weaponsMenu;
	public UILabel potionsLabel;
	public UISprite[] menuButtons;

	public UILabel levelLabel;
	public UILabel goldLabel;
	public UILabel healthLabel;
	public UILabel damageLabel;
	
	public UISprite[] buttonSprites;
	public GameObject csContainer;
	public Transform csContainerTopPos;
	public Transform csContainerBotPos;
	private bool csContainerActive;
	private int[] buttonIndexes;
	
	private GameObject myGameObject;
	
	/// <summary>
	/// One source set for buying and one equip sound per character, each with an SFXListener on its
	/// first source.
	/// </summary>
	void Awake()
	{
		/*	SFX	*/
		buyClipAS = buyClipAS.AttachAudioSources(buyClip, transform);
		buyClipAS[0].gameObject.AddComponent<SFXListener>();
		equipClipDanteAS = equipClipDanteAS.AttachAudioSources(equipClipDante, transform);
		equipClipDanteAS[0].gameObject.AddComponent<SFXListener>();
		equipClipLyleAS = equipClipLyleAS.AttachAudioSources(equipClipLyle, transform);
		equipClipLyleAS[0].gameObject.AddComponent<SFXListener>();
		equipClipWyattAS = equipClipWyattAS.AttachAudioSources(equipClipWyatt, transform);
		equipClipWyattAS[0].gameObject.AddComponent<SFXListener>();
	}
	
	public AudioClip buyClip;
	private AudioSource[] buyClipAS;
	public AudioClip equipClipDante;
	private AudioSource[] equipClipDanteAS;
	public AudioClip equipClipLyle;
	private AudioSource[] equipClipLyleAS;
	public AudioClip equipClipWyatt;
	private AudioSource[] equipClipWyattAS;
	
	/// <summary>
	/// Set at the end of Start: on first activation OnEnable runs before Start, while panelUI is
	/// still unset, so it leaves the first build to Start.
	/// </summary>
	private bool started;
	
	void Start () 
	{
		panelUI = panelTransform.gameObject.GetComponent<UIPanel>();
		panelUIStartingClip = panelUI.clipRange;
		
		myGameObject = gameObject;
		grayColor = Color.gray;
		whiteColor = Color.white;
		childButtons = GetComponentsInChildren<GenericButtonBehaviour>();
		for(int i = 0; i < childButtons.Length; i++)
			childButtons[i].targetObject = myGameObject;
		
		for(int i = 0; i < menuButtons.Length; i++)
			menuButtons[i].color = grayColor;
		
		levelLabel.text = PlayerStats.playerLevel.ToString();
		goldLabel.text = PlayerStats.gold.ToString();
		// Health is initialHealth + level × multiplier + weapon modifier: base 100, level 3,
		// multiplier 10 and modifier 5 show 135.
		healthLabel.text = (
			DataStore.Instance.initialHealth[ShopCameraHandler.Instance.index] + 
			(PlayerStats.playerLevel * DataStore.Instance.healthMultipliers[ShopCameraHandler.Instance.index]) + 
			PlayerStats.healthModifier[ShopCameraHandler.Instance.index]
		).ToString();
		// Damage is the weapon modifier as a percentage plus 10 per level: modifier 0.5 at level 3
		// shows 80.
		damageLabel.text = (
			((PlayerStats.damageModifier[ShopCameraHandler.Instance.index] * 100)) + (PlayerStats.playerLevel * 10)
		) .ToString();
		
		started = true;
		WeaponsButton();
	}
	
	void OnEnable()
	{
		potionsLabel.text = PlayerStats.availablePotions.ToString();
		// Setting the camera index here also fixes which character Start's stat labels describe on
		// the first activation.
		ShopCameraHandler.Instance.index = PlayerStats.selectedCharacter;
		buttonIndexes = new int[3];
		buttonIndexes[0] = PlayerStats.selectedCharacter;
		
		// Slots 1 and 2 get the other two characters: selected 0 gives [0, 1, 2], selected 1 gives
		// [1, 0, 2].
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
			if(i == 0)
				buttonSprites[i].spriteName = buttonIndexes[i].ToString() + "on";
			else
				buttonSprites[i].spriteName = buttonIndexes[i].ToString();
		}
		
		if(started)
			WeaponsButton();
	}
	
	void HomeButton()
	{
		menuController.StartCoroutine(menuController.ActivateMenu(0, true));
	}
	
	void WeaponsButton()
	{
		// Highlights the weapons tab and greys the potions tab over 0.2 seconds.
		TweenColor.Begin(menuButtons[0].gameObject, 0.2f, whiteColor);
		TweenColor.Begin(menuButtons[1].gameObject, 0.2f, grayColor);
		
		PopulateWeapons(true);
	}
	
	void PopulateWeapons(bool resetPos = true)
	{
		weaponsMenu = true;
		Transform[] childs = shopContainer.GetComponentsInChildren<Transform>();
		for(int i = 0; i < childs.Length; i++)
		{
			if(childs[i] != shopContainer)
				GameObject.Destroy(childs[i].gameObject);
		}
		
		// A fresh tab or character scrolls back to the top; buying and equipping pass false to
		// keep the scroll position.
		if(resetPos)
		{
			panelTransform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
			panelUI.clipRange = panelUIStartingClip;
		}
		
		int charIndex = ShopCameraHandler.Instance.index;
		// Weapons come from the list of the character the camera shows.
		WeaponsList weaponlist = DataStore.Instance.weaponsList[charIndex];
		
		for(int i = 0; i < weaponlist.weaponList.Length; i++)
		{
			GameObject itemGO = (GameObject)Instantiate(weaponPrefab, shopContainer.position, shopContainer.rotation);
			itemGO.transform.parent = shopContainer;
			itemGO.transform.localScale = Vector3.one;
			// Rows stack downward from y 0 by itemVerticalSpacing.
			itemGO.transform.localPosition = new Vector3(0.0f, -i * itemVerticalSpacing, 0.0f);
			
			WeaponTemplate template = weaponlist.weaponList[i];
			WeaponItemHandler info = itemGO.GetComponent<WeaponItemHandler>();
			info.itemIcon.spriteName = template.weaponIcon;
			LanguageDictionary.SetNGUIString(info.itemName, template.weaponName);
			info.itemHealth.text = "+" + template.healthModifier.ToString();
			// A damage modifier of 0.25 shows as +25.
			info.itemDamage.text = "+" + (template.damageModifier * 100).ToString();
			
			// Each row arrives with all four buttons; the code hides the ones that do not apply.
			if(!template.bought)
			{
				info.equipButton.SetActive(false);
				info.equippedButton.SetActive(false);
				
				// Unbought weapons show an active or a disabled buy button depending on whether
				// current gold covers the price.
				if(template.priceGold > PlayerStats.gold)
				{
					info.buyButton.SetActive(false);
					info.itemPriceDisabled.text = template.priceGold.ToString();
				}
				else
				{
					info.buyDisabledButton.SetActive(false);
					info.itemPrice.text = template.priceGold.ToString();
				}
			}
			else
			{
				info.buyButton.SetActive(false);
				info.buyDisabledButton.SetActive(false);
				
				// Bought weapons show equipped for the character's current weapon id and equip for
				// the rest.
				if(template.weaponId == PlayerStats.equippedWeapon[charIndex])
				{
					info.equipButton.SetActive(false);
				}
				else
				{
					info.equippedButton.SetActive(false);
				}
			}
			
			for(int j = 0; j < info.buttons.Length; j++)
			{
				// Each button carries [character, row] so BuyWeapon and EquipWeapon can look the
				// template up again.
				info.buttons[j].itemIndex = new int[2];
				info.buttons[j].itemIndex[0] = charIndex;
				info.buttons[j].itemIndex[1] = i;
				info.buttons[j].targetObject = myGameObject;
			}
		}
	}
	
	void BuyWeapon(int[] infos)
	{
		WeaponTemplate weapon = DataStore.Instance.weaponsList[infos[0]].weaponList[infos[1]];
		// The price is checked against gold at click time.
		if(weapon.priceGold <= PlayerStats.gold)
		{
			buyClipAS.PlayClip();
			
			PlayerStats.gold -= weapon.priceGold;
			PlayerPrefs.SetFloat("gold", PlayerStats.gold);
			goldLabel.text = PlayerStats.gold.ToString();
			// bought is set on the DataStore template, so rebuilt lists see it; it is saved as 1
			// under the weapon name key.
			weapon.bought = true;
			PlayerPrefs.SetInt(DataStore.Instance.weaponsList[infos[0]].weaponList[infos[1]].weaponName, 1);
			GlobalStats.WeaponBought();
			
			// Rebuild without scrolling so the bought row and the affordability of the others
			// refresh in place.
			PopulateWeapons(false);
		}
	}
	
	void EquipWeapon(int[] infos)
	{
		// Each character plays its own equip sound.
		switch(infos[0])
		{
		case 0:
			equipClipDanteAS.PlayClip();
			break;
		case 1:
			equipClipWyattAS.PlayClip();
			break;
		case 2:
			equipClipLyleAS.PlayClip();
			break;
		}
		
		WeaponTemplate weapon = DataStore.Instance.weaponsList[infos[0]].weaponList[infos[1]];
		// The weapon's modifiers replace the character's, and all three values are saved per
		// character index.
		PlayerStats.equippedWeapon[infos[0]] = weapon.weaponId;
		PlayerStats.healthModifier[infos[0]] = weapon.healthModifier;
		PlayerStats.damageModifier[infos[0]] = weapon.damageModifier;
		
		PlayerPrefs.SetInt("equippedWeapon" + infos[0], weapon.weaponId);
		PlayerPrefs.SetFloat("damageModifier" + infos[0], weapon.damageModifier);
		PlayerPrefs.SetFloat("healthModifier" + infos[0], weapon.healthModifier);
		
		weaponHandlers[infos[0]].EquipWeapon();
		
		// Stat labels are recomputed with the new modifiers, by the same formula as in Start.
		healthLabel.text = (
			DataStore.Instance.initialHealth[ShopCameraHandler.Instance.index] + 
			(PlayerStats.playerLevel * DataStore.Instance.healthMultipliers[ShopCameraHandler.Instance.index]) + 
			PlayerStats.healthModifier[ShopCameraHandler.Instance.index]
		).ToString();
		damageLabel.text = (
			((PlayerStats.damageModifier[ShopCameraHandler.Instance.index] * 100)) + (PlayerStats.playerLevel * 10)
		) .ToString();
		
		PopulateWeapons(false);
	}
	
	void PotionsButton()
	{
		TweenColor.Begin(menuButtons[1].gameObject, 0.2f, whiteColor);
		TweenColor.Begin(menuButtons[0].gameObject, 0.2f, grayColor);
		
		PopulatePotions();
	}
	
	void PopulatePotions()
	{
		weaponsMenu = false;
		Transform[] childs = shopContainer.GetComponentsInChildren<Transform>();
		for(int i = 0; i < childs.Length; i++)
		{
			if(childs[i] != shopContainer)
				GameObject.Destroy(childs[i].gameObject);
		}
		
		panelTransform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
		panelUI.clipRange = panelUIStartingClip;
		
		GameObject itemGO = (GameObject)Instantiate(potionPrefab, shopContainer.position, shopContainer.rotation);
		itemGO.transform.parent = shopContainer;
		itemGO.transform.localScale = Vector3.one;
		itemGO.transform.localPosition = Vector3.zero;
		
		// Price grows by half the base per level: base 40 gives 20 at level 1 and 60 at level 3.
		int potionPrice = Mathf.RoundToInt(DataStore.Instance.potionPrice * (PlayerStats.playerLevel * 0.5f));
		PotionItemHandler info = itemGO.GetComponent<PotionItemHandler>();
		LanguageDictionary.SetNGUIString(info.potionName, "hPotion");
		LanguageDictionary.SetNGUIString(info.potionDesc, "hPotionDesc");
		
		// Too little gold shows the disabled buy button with the price; otherwise the active one.
		if(potionPrice > PlayerStats.gold)
		{
			info.buyButton.SetActive(false);
			info.itemPriceDisabled.text = potionPrice.ToString();
		}
		else
		{
			info.buyDisabledButton.SetActive(false);
			info.itemPrice.text = potionPrice.ToString();
		}
		
		// Potion buttons carry no item index; they only need to reach this handler.
		for(int j = 0; j < info.buttons.Length; j++)
		{
			info.buttons[j].targetObject = myGameObject;
		}
	}
	
	void BuyPotion()
	{
		// Same price formula as PopulatePotions, recomputed at click time.
		int potionPrice = Mathf.RoundToInt(DataStore.Instance.potionPrice * (PlayerStats.playerLevel * 0.5f));
		if(potionPrice <= PlayerStats.gold)
		{
			buyClipAS.PlayClip();
			
			PlayerStats.gold -= potionPrice;
			PlayerPrefs.SetFloat("gold", PlayerStats.gold);
			goldLabel.text = PlayerStats.gold.ToString();
			PlayerStats.availablePotions++;
			PlayerPrefs.SetInt("availablePotions", PlayerStats.availablePotions);
			GlobalStats.PotionBought();
			
			// The row is rebuilt only when the next potion is no longer affordable, swapping in
			// the disabled buy button.
			if(potionPrice > PlayerStats.gold)
				PopulatePotions();
			
			potionsLabel.text = PlayerStats.availablePotions.ToString();
		}
	}
	
	void CSMainButton()
	{
		// Flips the selector open or closed, sliding csContainer over 0.5 seconds.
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
		// With [0, 1, 2], the camera moves to 1, slot 1 shows 0, slot 0 shows 1on, and the array
		// becomes [1, 0, 2].
		ShopCameraHandler.Instance.index = buttonIndexes[1];
		buttonSprites[1].spriteName = buttonIndexes[0].ToString();
		buttonSprites[0].spriteName = buttonIndexes[1].ToString() + "on";
		
		int tempIndex = buttonIndexes[1];
		buttonIndexes[1] = buttonIndexes[0];
		buttonIndexes[0] = tempIndex;
		
		healthLabel.text = (
			DataStore.Instance.initialHealth[ShopCameraHandler.Instance.index] + 
			(PlayerStats.playerLevel * DataStore.Instance.healthMultipliers[ShopCameraHandler.Instance.index]) + 
			PlayerStats.healthModifier[ShopCameraHandler.Instance.index]
		).ToString();
		damageLabel.text = (
			((PlayerStats.damageModifier[ShopCameraHandler.Instance.index] * 100)) + (PlayerStats.playerLevel * 10)
		) .ToString();
		// The weapon list resets to the top for the new character; a shown potion row is left as
		// it is.
		if(weaponsMenu)
			PopulateWeapons();
		
		// Toggles the selector back after the choice.
		CSMainButton();
	}
	
	void CSBotButton()
	{
		// Mirrors CSTopButton with slot 2 in place of slot 1.
		ShopCameraHandler.Instance.index = buttonIndexes[2];
		buttonSprites[2].spriteName = buttonIndexes[0].ToString();
		buttonSprites[0].spriteName = buttonIndexes[2].ToString() + "on";
		
		int tempIndex = buttonIndexes[2];
		buttonIndexes[2] = buttonIndexes[0];
		buttonIndexes[0] = tempIndex;
		
		healthLabel.text = (
			DataStore.Instance.initialHealth[ShopCameraHandler.Instance.index] + 
			(PlayerStats.playerLevel * DataStore.Instance.healthMultipliers[ShopCameraHandler.Instance.index]) + 
			PlayerStats.healthModifier[ShopCameraHandler.Instance.index]
		).ToString();
		damageLabel.text = (
			((PlayerStats.damageModifier[ShopCameraHandler.Instance.index] * 100)) + (PlayerStats.playerLevel * 10)
		) .ToString();
		if(weaponsMenu)
			PopulateWeapons();
		
		CSMainButton();
	}
}
