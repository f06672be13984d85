using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Damage zone carried along the flying sweep; hurts characters on a shared cooldown.
/// </summary>
public class BossDragonFlyingFlamethrowerBehaviour : MonoBehaviour {

	public float damage;
	public float cooldown;
	private HealthHandler hp;
	private bool onCooldown = false;

	private void OnEnable(){
		// Clears leftover cooldowns when the sweep is reused, so it can hit at once.
		StopAllCoroutines();
		onCooldown = false;
	}

	private void OnTriggerStay(Collider col){
		if(!onCooldown){
			if(col.gameObject.layer == 10){
				hp = col.gameObject.GetComponent<HealthHandler>();
				hp.TakeDamage(damage, false, 0f, 2f);
			}
			// Any touching collider starts the cooldown, even a non-character.
			StartCoroutine(RunCooldown(cooldown));
		}
	}

	private IEnumerator RunCooldown(float waitTime){
		// Lets the rest of this physics step's OnTriggerStay calls run before locking, so several
		// characters can be hit together, but no later step of the same frame.
		yield return new WaitForFixedUpdate();
		onCooldown = true;
		yield return new WaitForSeconds(waitTime);
		onCooldown = false;
	}
}
