/*
 * On Awake, clears every child under targetTransform and loads the helmet prefab for the selected
 * character and equipped helmet from Resources, then parents it there.
 */
using UnityEngine;

public class CharacterHelmetHandler : MonoBehaviour {

	public Transform targetTransform;

	void Awake() {
		//destroy all the other childs
		foreach(Transform T in targetTransform) {
			if(T != targetTransform) {
				Destroy(T.gameObject);
			}
		}

		//Instantiate the selected Character's helmet
		string helmetPath = "Helmets/" + PlayerStats.selectedCharacter.ToString() + "/" + PlayerStats.equippedHelmet[PlayerStats.selectedCharacter].ToString("D2");
		GameObject helmet = (GameObject) Instantiate(Resources.Load(helmetPath), targetTransform.position, targetTransform.rotation);
		helmet.transform.parent = targetTransform;
		// Parenting keeps the world scale, so local scale is reset to one.
		helmet.transform.localScale = Vector3.one;
	}

}
