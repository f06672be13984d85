/*
 * Wraps one character's weapon array so Unity can serialize the nested arrays.
 */
using UnityEngine;

[System.Serializable]
public class WeaponsList {
	public WeaponTemplate[] weaponList;
}
