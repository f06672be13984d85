/*
 * Moves its object up at four units per second, whatever the frame rate.
 */
using UnityEngine;

public class FloatingCombatMotion : MonoBehaviour {
	Transform myTransform;
	Vector3 motion;

	void Awake(){
		myTransform = transform;
		motion = Vector3.zero;
	}

	void Update () {
		motion.y = Time.deltaTime * 4f;
		myTransform.position += motion;
	}
}
