/*
 * Turns cast particle emitters on and off from per-emitter countdown timers. ActivateParticle adds
 * time to a timer, and a coroutine running every 0.2 seconds while the object is enabled emits
 * from each emitter whose timer is positive and counts it down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LyleParticleController : MonoBehaviour {

	public ParticleSystem[] castParticles;
	
	[HideInInspector]
	public float[] timerParticles;
	private float interval = 0.2f;

	void Awake() {
		// One timer per emitter, by index; every emitter starts with emission off.
		timerParticles = new float[castParticles.Length];

		for(byte i = 0; i < castParticles.Length; i++) {
			castParticles[i].enableEmission = false;
		}
	}

	void OnEnable() {
		StartCoroutine( RunParticles() );
	}

	void OnDisable() {
		// Disabling stops the loop but keeps the timers, so time left resumes when OnEnable starts
		// a new loop.
		StopAllCoroutines();
	}

	/// <summary>
	/// Repeated calls add up rather than reset; particleIndex must be within castParticles.
	/// </summary>
	public void ActivateParticle(float duration, int particleIndex){
		timerParticles[particleIndex] += duration;
	}

	IEnumerator RunParticles() {
		while(true) {
			yield return new WaitForSeconds(interval);
			for(byte i = 0; i < castParticles.Length; i++)	{
				// A duration of 0.5 emits on three ticks (0.5, 0.3, 0.1) and switches off on the
				// fourth, once the timer reaches -0.1.
				if(timerParticles[i] > 0) {
					castParticles[i].enableEmission = true;
					timerParticles[i] -= interval;
				}else{
					castParticles[i].enableEmission = false;
				}
			}
		}
	}

}
