/*
 * Launches a projectile along direction at speed when it is activated with a nonzero direction,
 * scaling its renderer up over 0.1 s and polling its distance from the launch point every 0.2 s.
 * Any collision or exceeding range runs Destruction, which plays the hit sound and explosion,
 * hides the projectile and schedules SetActiveTimed at 4 s.
 */
using System.Collections;
using UnityEngine;

public class BossBountyHunterNormalProjectile : MissileProjectileTemplate
{
	public Renderer myRenderer;
	public ParticleSystem explosionParticles;
	public AudioClip hitClip;
	private AudioSource[] audioSources;
	private Vector3 tempDir;
	private bool destroyed;
	private Vector3 initialPos;

	protected override void Awake()
	{
		base.Awake();
		audioSources = audioSources.AttachAudioSources(hitClip, base.transform, 1, false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		// A zero direction leaves the projectile idle, with no force and no range check.
		if (direction != Vector3.zero)
		{
			myRenderer.transform.localScale = Vector3.zero;
			TweenScale.Begin(myRenderer.gameObject, 0.1f, Vector3.one);
			initialPos = myTransform.position;
			myCollider.enabled = true;
			myRigidbody.AddForce(direction * speed, ForceMode.VelocityChange);
			myRenderer.enabled = true;
			destroyed = false;
			StartCoroutine(CheckMaxDistance());
		}
	}

	private IEnumerator CheckMaxDistance()
	{
		while (!destroyed)
		{
			// Compares squared lengths: range 15 gives a limit of 225.
			if ((myTransform.position - initialPos).sqrMagnitude > range * range)
			{
				Destruction();
			}
			yield return new WaitForSeconds(0.2f);
		}
	}

	protected override void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.layer == 10)
		{
			HealthHandler targetHealthHandler = col.gameObject.GetComponent<HealthHandler>();
			// A "bladestorm" status blocks damage and knockback; the projectile is destroyed
			// either way.
			if (targetHealthHandler.AbnormalStatus != "bladestorm")
			{
				targetHealthHandler.TakeDamage(damage, true, 0.1f, 2f);
				col.rigidbody.AddForce((col.transform.position - myTransform.position).normalized * force, ForceMode.Impulse);
			}
			Destruction();
		}
		else
		{
			Destruction();
		}
	}

	protected override void Destruction()
	{
		base.Destruction();
		audioSources.PlayClip();
		destroyed = true;
		myRenderer.enabled = false;
		myCollider.enabled = false;
		if (explosionParticles != null)
		{
			explosionParticles.Play(true);
		}
		myRigidbody.velocity = Vector3.zero;
		StartCoroutine(SetActiveTimed(4f));
	}
}
