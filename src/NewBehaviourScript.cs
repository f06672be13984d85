/*
 * Empty Start and Update; the component has no effect.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
}
