/*
 * Deactivates its GameObject waitTime seconds after each enable, through a reference cached in
 * Awake.
 */
using UnityEngine;
using System.Collections;

public class AutoDisableTimed : MonoBehaviour {

	/// <summary>
	/// Set in the Inspector and read each time an enable starts the timer.
	/// </summary>
	public float waitTime;

	private GameObject myGameObject;

	void Awake () {
		myGameObject = gameObject;
	}

	void OnEnable () {
		StartCoroutine(DisableTimed());
	}

	private IEnumerator DisableTimed () {
		yield return new WaitForSeconds(waitTime);
		
		myGameObject.SetActive(false);
	}

}
