/*
 * Short-lived overlap probe that starts inactive. On each activation it clears hasTargets, and for
 * 0.1 s any collider staying in its trigger sets hasTargets and blocks spawning on the handler.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawnChecker : MonoBehaviour
{
	[HideInInspector]
	public bool			hasTargets;
	[HideInInspector]
	public EnemyHandlerNew	enemyHandler;
	
	GameObject			myGameObject;
	
	
	void Awake () {
		myGameObject = gameObject;
		gameObject.SetActive(false);
	}
	
	void OnEnable () {
		hasTargets = false;
		StartCoroutine(AutoDisable());
	}
	
	/// <summary>
	/// Only ever sets CanSpawn to false.
	/// </summary>
	void OnTriggerStay (Collider col) {
		hasTargets = true;
		enemyHandler.CanSpawn = false;
	}
	
	IEnumerator AutoDisable () {
		yield return new WaitForSeconds(0.1f); // Continuous overlap check
		myGameObject.SetActive(false);
	}
}
