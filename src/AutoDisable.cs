/*
 * Deactivates its GameObject five seconds after each enable; every re-enable starts a new timer.
 */
using UnityEngine;
using System.Collections;

public class AutoDisable : MonoBehaviour {

	
	void OnEnable () {
		StartCoroutine(DisableTimed());
	}

	private IEnumerator DisableTimed () {
		yield return new WaitForSeconds(5);
		
		gameObject.SetActive(false);
	}

}
