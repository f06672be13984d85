/*
 * Drives one pooled dragon fireball. Each activation with a nonzero direction resets its collider,
 * emission and start point, launches it, and checks its flight distance every 0.2 s. A character
 * hit takes damage and knockback unless it is in the bladestorm status, which bounces the fireball
 * back. Any other hit, or flying past range, calls Destruction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossDragonFlamethrowerBehaviour : MissileProjectileTemplate {

	public ParticleSystem particleContinuous;
	private float particleContinuousER;
	public ParticleSystem particleTrail;
	private float particleTrailER;
	private Vector3 tempDir;
	private bool destroyed;
	private Vector3 initialPos;

	protected override void Awake(){
		base.Awake();
		// The authored emission rates are kept so OnEnable can restore them after Destruction has
		// set them to zero.
		particleContinuousER = particleContinuous.emissionRate;
		particleTrailER = particleTrail.emissionRate;
		gameObject.SetActive(false);
	}

	protected override void OnEnable(){
		base.OnEnable();
		if(direction != Vector3.zero){
			initialPos = myTransform.position;
			myCollider.enabled = true;
			myRigidbody.AddForce(direction * speed, ForceMode.VelocityChange);
			particleContinuous.emissionRate = particleContinuousER;
			particleTrail.emissionRate = particleTrailER;
			destroyed = false;
			StartCoroutine(CheckMaxDistance());
		}
	}

	private IEnumerator CheckMaxDistance(){
		while(!destroyed){
			// Squared distances avoid a square root; with a range of 10 the fireball stops once
			// past 100.
			if((myTransform.position - initialPos).sqrMagnitude > range * range){
				Destruction();
			}
			yield return new WaitForSeconds(0.2f);
		}
	}

	protected override void OnCollisionEnter(Collision col){
		if(col.gameObject.layer == 10){ // Character
			HealthHandler hp = col.gameObject.GetComponent<HealthHandler>();
			if(hp.AbnormalStatus != "bladestorm"){
				hp.TakeDamage(damage, true, 0.1f, 2f);
				col.rigidbody.AddForce((col.transform.position - myTransform.position).normalized * force, ForceMode.Impulse);
				Destruction();
			} else {
				myRigidbody.velocity = Vector3.zero;
				myRigidbody.AddForce(-direction * speed, ForceMode.VelocityChange);
			}
		} else {
			Destruction();
		}
	}

	protected override void Destruction(){
		base.Destruction();
		destroyed = true;
		myCollider.enabled = false;
		myRigidbody.velocity = Vector3.zero;
		particleContinuous.emissionRate = 0;
		particleTrail.emissionRate = 0;
		StartCoroutine(SetActiveTimed(4f));
	}
}
