/*
 * Spins the object about z by speed degrees every frame, regardless of frame time.
 */
using UnityEngine;

public class RadarWaveRotator : MonoBehaviour {
	
	public float speed;
	Transform myTransform;
	Vector3 speedIncrement;
	
	void Awake()
	{
		myTransform = transform;
		speedIncrement.z = speed;
	}
	
	void Update()
	{
		myTransform.localEulerAngles += speedIncrement;
	}
}
