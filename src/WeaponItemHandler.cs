using UnityEngine;

/*
 *	Management script to set all the information for a weapon in the buy/equip panel
 */

public class WeaponItemHandler : MonoBehaviour 
{
	/// <summary>
	/// Widgets filled in by whoever builds the shop list; this class only holds references.
	/// </summary>
	public UISprite itemIcon;
	public UILabel itemName;
	public UILabel itemHealth;
	public UILabel itemDamage;
	public UILabel itemPrice;
	public UILabel itemPriceDisabled;
	public GameObject buyButton;
	public GameObject buyDisabledButton;
	public GameObject equipButton;
	public GameObject equippedButton;
	/// <summary>
	/// Each button gets its targetObject and itemIndex assigned at runtime before clicks can work.
	/// </summary>
	public WeaponButtonBehaviour[] buttons;
}
