/*
 * Clears the children of targetTransform and spawns the helmet prefab that
 * PlayerStats.equippedHelmet names for charIndex, parenting it there at unit scale; runs on enable
 * and when called after an equip change.
 */
using UnityEngine;

public class NPCHelmetHandler : MonoBehaviour 
{
	public Transform targetTransform;
	public int charIndex;
	
	void OnEnable () 
	{
		EquipHelmet();
	}
	
	public void EquipHelmet()
	{
		foreach(Transform childs in targetTransform)
		{
			if(childs != targetTransform)
			{
				GameObject.Destroy(childs.gameObject);
			}
		}
		
		string helmetPath = "Helmets/" + charIndex.ToString() + "/" + PlayerStats.equippedHelmet[charIndex].ToString("D2");
		GameObject helmetGO = (GameObject)Instantiate(
			(GameObject)Resources.Load(helmetPath), 
			targetTransform.position, 
			targetTransform.rotation);
		helmetGO.transform.parent = targetTransform;
		helmetGO.transform.localScale = Vector3.one;
	}
}
