using UnityEngine;
using System.Collections;

/// <summary>
/// Pooled spit projectile that flies straight, dies past range or on any non-player hit, and
/// bounces off a bladestorming player.
/// </summary>
public class MobPlantProjectileBehaviour : MissileProjectileTemplate
{
	//Particle effects
	public ParticleSystem particleContinuous;
	public ParticleSystem particleTrail;
	
	//To change the direction from parabolic to linear
	private Vector3 tempDir;
	
	//to break
	private bool destroyed;
	
	//keep track of the initial pos
	private Vector3 initialPos;
	
	public AudioClip hitClip;
	private AudioSource[] hitClipAS;
	protected override void Awake()
	{
		base.Awake();
		//Disable the particles
		particleContinuous.enableEmission = false;
		particleTrail.enableEmission = false;

		hitClipAS = hitClipAS.AttachAudioSources(hitClip,myTransform);
		hitClipAS[0].gameObject.AddComponent<SFXListener>();
		//initially inactive
		gameObject.SetActive(false);
	}	
	protected override void OnEnable()
	{
		base.OnEnable();
		// A zero direction skips launching; pooled objects are activated once while created,
		// before any direction is set.
		if(direction != Vector3.zero)
		{
			initialPos = myTransform.position;
			//add force
			myCollider.enabled = true;
			// VelocityChange ignores mass so the launch speed is exactly speed.
			myRigidbody.AddForce(direction * speed, ForceMode.VelocityChange);
			particleContinuous.enableEmission = true;
			particleTrail.enableEmission = true;
			
			destroyed = false;
			
			StartCoroutine(CheckMaxDistance());
		}
		
	}
	
	private IEnumerator CheckMaxDistance()
	{
		
		// Range is checked every 0.2 s, so the projectile can overshoot by up to 0.2 s of travel.
		while(!destroyed)
		{
			//if too far destroy
			if((myTransform.position - initialPos).sqrMagnitude > range*range)
			{
				Destruction();
			}
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	protected override void OnCollisionEnter(Collision col)
	{
		// Layer 10 is treated as the player; its HealthHandler is assumed present.
		if(col.gameObject.layer == 10) // if player
		{
			hitClipAS.PlayClip();
			//if bodyguard or whatsoever
			HealthHandler tempHealth = col.gameObject.GetComponent<HealthHandler>();
			
			//bladestorm immune
			if(tempHealth.AbnormalStatus != "bladestorm")
			{
				//take damage
				tempHealth.TakeDamage(damage,true,0.1f,2f);
				//push effect
				col.rigidbody.AddForce((col.transform.position - myTransform.position).normalized * force, ForceMode.Impulse);
			
				//Destroy
				Destruction();
			}
			else
			{
				// Velocity is cleared before the reverse push so the bounce speed equals the
				// launch speed.
				myRigidbody.velocity = Vector3.zero;
				
				//add force
				myRigidbody.AddForce(-direction * speed , ForceMode.VelocityChange);
			}
		}
		else
		{
			Destruction();	
		}
	}
	
	protected override void Destruction()
	{
		base.Destruction();
		destroyed = true;
		
		//disable collider
		myCollider.enabled = false;
		myRigidbody.velocity = Vector3.zero;
		//disable particles
		particleContinuous.enableEmission = false;
		particleTrail.enableEmission = false;
		
		// The object stays active 4 s so particles can fade before it returns to the pool.
		StartCoroutine(SetActiveTimed(4f));
	}
}
