/*
 * Pooled autoshot projectile: when enabled with a non-zero direction, it takes its velocity in one
 * step, then picks one of its particle and trail variants at random and lights only that one. A
 * coroutine checks every 0.2 s and calls Destruction once the shot has travelled past its range.
 * On hitting layer 11 or 23 it plays the hit sound, deals damage scaled by the variant index,
 * counts kills for the selected character and knocks the target back. It then calls Destruction,
 * which hides the variant, stops the body and starts SetActiveTimed(2).
 */
using UnityEngine;
using System.Collections;

public class AutoshotProjectileBehaviour : MissileProjectileTemplate
{
	public ParticleSystem[] particleSystems;
	/// <summary>
	/// Saved emission rates, one per particle system, so the chosen variant can be restored after
	/// Awake sets all rates to zero.
	/// </summary>
	float[] emissionRateOriginals;
	
	public TrailRenderer[] trailRenderers;
	
	/// <summary>
	/// Index of the lit variant. Particle and trail arrays share this index, so trailRenderers
	/// needs at least as many entries as particleSystems.
	/// </summary>
	int randomShot;
	
	public AudioClip hitClip;
	private AudioSource[] audioSources;
	
	private Vector3 tempDir;

	protected override void Awake ()
	{
		base.Awake ();
		
		// Create array of original emissions
		emissionRateOriginals = new float[particleSystems.Length];
		for(int i = 0; i < particleSystems.Length; i++)
		{
			emissionRateOriginals[i] = particleSystems[i].emissionRate;
			particleSystems[i].emissionRate = 0f;
			trailRenderers[i].enabled = false;
		}
		
		// Create array of audio sources
		audioSources = audioSources.AttachAudioSources(hitClip, transform, 1, false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	protected override void OnEnable ()
	{
		base.OnEnable();
		
		// A zero direction, as on an enable before any direction has been set, leaves the
		// projectile idle with no force or range check.
		if(direction != Vector3.zero)
		{
			initialPos = myTransform.position;
			
			myCollider.enabled = true;
			myRigidbody.AddForce(direction * speed, ForceMode.VelocityChange);
			
			// The integer Random.Range excludes its upper bound, so three systems give 0, 1 or 2.
			randomShot = Random.Range(0, particleSystems.Length);
			particleSystems[randomShot].emissionRate = emissionRateOriginals[randomShot];
			trailRenderers[randomShot].enabled = true;
			
			destroyed = false;
			StartCoroutine(CheckMaxDistance());
		}
	}
	
	private bool destroyed;
	private Vector3 initialPos;
	IEnumerator CheckMaxDistance()
	{
		while(!destroyed)
		{
			// Squared lengths avoid a square root: with range 10 the shot is removed once its
			// squared distance passes 100.
			if((myTransform.position - initialPos).sqrMagnitude > range * range)
			{
				Destruction();
			}
			
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	protected override void OnCollisionEnter (Collision col)
	{
		// Only these two layers take damage and knockback; any other contact just destroys the
		// shot.
		if(col.gameObject.layer == 11 || col.gameObject.layer == 23)
		{
			// Play audio when hitting enemies
			audioSources.PlayClip();
			
			if(PlayerStats.selectedCharacter == (int)PlayerStats.CharacterName.WYATT)
			{
				CoroutineManager.Instance.StartCoroutine(PlayerStats.WyattSkillUse());
			}
		
			HealthHandler enemyHealth = col.gameObject.GetComponent<HealthHandler>();
			// Damage grows with the variant: index 0 deals 1x damage and index 2 deals 3x.
			enemyHealth.TakeDamage(damage * (randomShot + 1), true, 0.1f, 2f);
			
			if(enemyHealth.Health <= 0)
			{
				switch(PlayerStats.selectedCharacter)
				{
				case (int)PlayerStats.CharacterName.DANTE:
					GlobalStats.DanteKill();
					break;
				case (int)PlayerStats.CharacterName.WYATT:
					GlobalStats.AutoshotKill();
					GlobalStats.WyattKill();
					break;
				case (int)PlayerStats.CharacterName.LYLE:
					GlobalStats.LyleKill();
					break;
				}
			}
			
			// Knockback shrinks as damage grows: with three trails, index 0 pushes with 3x force
			// and index 2 with 1x.
			col.rigidbody.AddForce((col.transform.position - myTransform.position).normalized * (force * (trailRenderers.Length - randomShot)), ForceMode.Impulse);
		}		
		
		Destruction();
	}
	
	protected override void Destruction ()
	{
		base.Destruction ();
		
		// Ends the CheckMaxDistance loop at its next 0.2 s check.
		destroyed = true;
		
		myCollider.enabled = false;
		particleSystems[randomShot].emissionRate = 0f;
		trailRenderers[randomShot].enabled = false;
		myRigidbody.velocity = Vector3.zero;
		
		StartCoroutine(SetActiveTimed(2));
	}
}
