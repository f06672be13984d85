/*
 * Pooled projectile that launches itself whenever it is enabled with a non-zero direction. On each
 * launch it lights one randomly chosen particle and trail pair. The chosen index raises hit damage
 * and lowers knockback. A coroutine polling the distance travelled and any collision both end the
 * flight through Destruction. Destruction stops the effect and starts SetActiveTimed with a
 * two-second delay.
 */
using UnityEngine;
using System.Collections;

public class MultishotProjectileBehaviour : MissileProjectileTemplate {
	public ParticleSystem[] particleSystems;
	private float[] emissionRateOriginals;
	public TrailRenderer[] trailRenderers;
	private int randomShot;
	
	public AudioClip hitClip;
	AudioSource[] audioSources;
	
	Vector3 tempDir;
	bool destroyed;
	Vector3 initialPos;
	
	protected override void Awake () {
		base.Awake();
		
		// Saves each system's configured emission rate and silences it, so only the chosen shot
		// emits later; trailRenderers needs at least as many entries as particleSystems, index for
		// index.
		emissionRateOriginals = new float[particleSystems.Length];
		for(int a=0;a<particleSystems.Length;a++) {
			emissionRateOriginals[a] = particleSystems[a].emissionRate;
			particleSystems[a].emissionRate = 0;
			trailRenderers[a].enabled = false;
		}
		
		audioSources = AudioSourceExtension.AttachAudioSources(audioSources,hitClip,transform,1,false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	protected override void OnEnable() {
		base.OnEnable();
		
		// A zero direction means no launch was requested, so the projectile stays idle and
		// collider-free.
		if(direction != Vector3.zero) {
			initialPos = myTransform.position;
			myCollider.enabled = true;	
			myRigidbody.AddForce(direction*speed,ForceMode.VelocityChange);
			
			// The integer overload of Random.Range excludes the upper bound, so randomShot lies
			// between 0 and Length-1.
			randomShot = Random.Range(0,particleSystems.Length);
			
			particleSystems[randomShot].emissionRate = emissionRateOriginals[randomShot];
			
			trailRenderers[randomShot].enabled = true;
			
			destroyed = false;
			StartCoroutine(CheckMaxDistance());
		}
	}
	IEnumerator CheckMaxDistance() {
		while(!destroyed) {
			// Squared lengths avoid a square root: with range 10, passing 10 units (sqrMagnitude
			// over 100) ends the flight; the 0.2 s polling can overshoot slightly.
			if((myTransform.position - initialPos).sqrMagnitude > range*range) {
				Destruction();	
			}
			yield return new WaitForSeconds(0.2f);	
		}
	}
	

	protected override void OnCollisionEnter(Collision col) {
		// Only layers 11 and 23 get sound, damage and knockback, but Destruction runs after any
		// collision.
		if(col.gameObject.layer == 11 || col.gameObject.layer == 23) {
			AudioSourceExtension.PlayClip(audioSources);
			if(PlayerStats.selectedCharacter == (int)PlayerStats.CharacterName.WYATT) {
				CoroutineManager.Instance.StartCoroutine(PlayerStats.WyattSkillUse());
			}
			HealthHandler hHandler = col.gameObject.GetComponent<HealthHandler>();
			// With 3 systems, shot 0 deals damage×1 and shot 2 deals damage×3, while the knockback
			// below scales by trailRenderers.Length minus the index, giving 3 and 1.
			hHandler.TakeDamage(damage*(randomShot+1),true,0.1f,2f);
			if(hHandler.Health <= 0) {
				GlobalStats.MultishotKill();
				GlobalStats.WyattKill();
			}
			col.rigidbody.AddForce((col.transform.position - myTransform.position).normalized * (force*(trailRenderers.Length-randomShot)), ForceMode.Impulse);
		}
		Destruction();
	}
	
	protected override void Destruction() {
		base.Destruction();
		
		// Setting destroyed lets CheckMaxDistance exit on its next check.
		destroyed = true;
		myCollider.enabled = false;
		particleSystems[randomShot].emissionRate = 0;
		trailRenderers[randomShot].enabled = false;
		myRigidbody.velocity = Vector3.zero;
		StartCoroutine(SetActiveTimed(2.0f));	
	}
}
