/*
 * Eases the camera each frame toward camPositions[index]; menus set index through the static
 * Instance to show another character.
 */
using UnityEngine;

public class ShopCameraHandler : MonoBehaviour
{
	public Transform[] camPositions;
	public int index;
	private Transform myTransform;
	
	private static ShopCameraHandler instance;
	public static ShopCameraHandler Instance
	{
		get
		{
			return instance;
		}
	}
	
	void Awake()
	{
		instance = this;
		
		myTransform = transform;
		index = PlayerStats.selectedCharacter;
		
		myTransform.position = camPositions[index].position;
		myTransform.rotation = camPositions[index].rotation;
	}
	
	
	void Update () 
	{
		// Each frame covers a tenth of the remaining gap: 10 units becomes 9, then 8.1.
		myTransform.position = Vector3.Lerp(myTransform.position, camPositions[index].position, 0.1f);
		myTransform.rotation = Quaternion.Lerp(myTransform.rotation, camPositions[index].rotation, 0.1f);
	}
}
