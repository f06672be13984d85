using UnityEngine;

/// <summary>
/// Camera for the hero select menu, easing toward the anchor of the hero at index.
/// </summary>
public class CSCameraHandler : MonoBehaviour
{
	public Transform[] camPositions;
	public int index;
	private Transform myTransform;
	
	private static CSCameraHandler instance;
	public static CSCameraHandler Instance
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
		myTransform.position = Vector3.Lerp(myTransform.position, camPositions[index].position, 0.1f);
		myTransform.rotation = Quaternion.Lerp(myTransform.rotation, camPositions[index].rotation, 0.1f);
	}
}
