/*
 * Fireball for the baby dragon. It launches on enable along its preset direction and polls its
 * travel distance against range. A player it hits takes damage and knockback, unless the player is
 * in "bladestorm", which sends it back. Any other hit, or leaving its range, stops it, hides its
 * particles and deactivates it four seconds later.
 */
using UnityEngine;
using System.Collections;

public class MobBabyDragonFireballBehaviour : MissileProjectileTemplate {

	public ParticleSystem particleContinuous;
	public ParticleSystem particleTrail;
	
	private Vector3 tempDir;
	private bool destroyed;
	
	private Vector3 initialPos;

	// Audio stuff
	public AudioClip hitClip;
	private AudioSource[] hitClipAS;

	//-------------------------------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();
		
		particleContinuous.enableEmission = false;
		particleTrail.enableEmission = false;
		
		hitClipAS = AudioSourceExtension.AttachAudioSources(hitClipAS, hitClip, myTransform, 2, false);
		hitClipAS[0].gameObject.AddComponent<SFXListener>();

		gameObject.SetActive(false);
	}
	
	//-------------------------------------------------------------------------------
	protected override void OnEnable()
	{
		base.OnEnable();
		
		// A zero direction means no launch has been requested, so activation leaves the fireball
		// idle.
		if(direction != Vector3.zero)
		{
			initialPos = myTransform.position;
			myCollider.enabled = true;
			
			// VelocityChange adds to the current velocity. Destruction zeroes velocity, so each
			// launch starts from rest; speed 10 gives 10 units per second.
			myRigidbody.AddForce(direction * speed, ForceMode.VelocityChange);
			particleContinuous.enableEmission = true;
			particleTrail.enableEmission = true;
			destroyed = false;
			
			StartCoroutine(CheckMaxDistance());
		}
	}
	
	//-------------------------------------------------------------------------------
	IEnumerator CheckMaxDistance()
	{
		while(!destroyed)
		{
			// The squared comparison skips a square root: range 20 trips once the squared offset
			// exceeds 400. The check runs every 0.2 s, so the fireball can pass its range
			// slightly.
			if((myTransform.position - initialPos).sqrMagnitude > range * range)
				Destruction();
			
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	//-------------------------------------------------------------------------------
	protected override void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.layer == 10)  // 10 = players
		{
			AudioSourceExtension.PlayClip(hitClipAS);

			HealthHandler tempHealthHandler = col.gameObject.GetComponent<HealthHandler>();
			if(tempHealthHandler.AbnormalStatus != "bladestorm")
			{
				tempHealthHandler.TakeDamage(damage, true, 0.1f , 2f);
				col.rigidbody.AddForce((col.transform.position - myTransform.position).normalized * force, ForceMode.Impulse);
				Destruction();
			}
			else
			{
				// The reflected shot keeps destroyed false and its original initialPos, so the
				// range check still applies to it.
				myRigidbody.velocity = Vector3.zero;
				myRigidbody.AddForce(-direction * speed, ForceMode.VelocityChange);
			}
		}
		else
		{
			Destruction();
		}
	}
	
	//-------------------------------------------------------------------------------
	protected override void Destruction()
	{
		base.Destruction();
		
		destroyed = true;
		myCollider.enabled = false;
		myRigidbody.velocity = Vector3.zero;
		particleContinuous.enableEmission = false;
		particleTrail.enableEmission = false;
		StartCoroutine(SetActiveTimed(4f));
	}
}
