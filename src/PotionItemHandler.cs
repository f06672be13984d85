/*
 * References one potion row's labels, buy buttons and click forwarders, which the shop fills in.
 */
using UnityEngine;

public class PotionItemHandler : MonoBehaviour 
{
	public UILabel potionName;
	public UILabel potionDesc;
	public UILabel itemPrice;
	public UILabel itemPriceDisabled;
	
	public GameObject buyButton;
	public GameObject buyDisabledButton;
	
	public PotionButtonBehaviour[] buttons;
}
