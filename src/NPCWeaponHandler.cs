using UnityEngine;

/// <summary>
/// Shows the weapon currently equipped by character charIndex as a child of targetTransform,
/// rebuilding it each time the object is enabled.
/// </summary>
public class NPCWeaponHandler : MonoBehaviour 
{
	public Transform targetTransform;
	public int charIndex;
	
	void OnEnable()
	{
		// Equipo el arma
		EquipWeapon();
	}
	
	public void EquipWeapon() 
	{
		// Destruyo cualquier arma que pudiera estar equipada
		foreach(Transform child in targetTransform) 
		{
			// Iterating a Transform yields only direct children, so this guard never fires;
			// Destroy is deferred to end of frame, so old children still exist while the new one
			// spawns.
			if(child != targetTransform) Destroy(child.gameObject);
		}
		
		// Isntencio el arma correspondiente al personaje
		GameObject weapon = (GameObject)Instantiate(DataStore.Instance.weaponsList[charIndex].weaponList[PlayerStats.equippedWeapon[charIndex]].weaponPrefab, targetTransform.position, targetTransform.rotation);
		
		// Asigno el arma al parent
		weapon.transform.parent = targetTransform;
		// Reset after parenting so the weapon keeps its prefab size instead of inheriting the
		// parent's scale.
		weapon.transform.localScale = Vector3.one;
	}
}
