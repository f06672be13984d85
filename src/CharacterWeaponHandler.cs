/*
 * On Awake, empties targetTransform and attaches the weapon prefab chosen for the selected
 * character and equipped weapon index, taken from DataStore.
 */
using UnityEngine;

public class CharacterWeaponHandler : MonoBehaviour {

	public Transform targetTransform;

	void Awake() {
		//destroy all the other childs
		foreach(Transform T in targetTransform) {
			if(T != targetTransform) {
				Destroy(T.gameObject);
			}
		}

		//Instantiate the selected Character's weapon
		GameObject weapon = (GameObject) Instantiate(DataStore.Instance.weaponsList[PlayerStats.selectedCharacter].weaponList[PlayerStats.equippedWeapon[PlayerStats.selectedCharacter]].weaponPrefab, targetTransform.position, targetTransform.rotation);
		weapon.transform.parent = targetTransform;
		// Setting the parent keeps world scale, so local scale is reset to one.
		weapon.transform.localScale = Vector3.one;
	}

}
