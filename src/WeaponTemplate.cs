/*
 * Inspector-editable data for one weapon. SaveGame reads its modifiers, name and bought flag.
 */
using UnityEngine;

[System.Serializable]
public class WeaponTemplate {
	public int weaponId;
	public float damageModifier;
	public float healthModifier;
	public GameObject weaponPrefab;
	public string weaponName;
	public string weaponIcon;
	public float priceGold;
	public bool bought;
}
