/*
 * Moves a projectile along a quadratic arc from its spawn point to endArcPos, then fires it in a
 * straight line at targetTransform. OnEnable does this only when a target is set: it disables the
 * collider and scales the renderer up from zero. RunArc then hands off to LaunchProjectile, which
 * enables the collider and starts the range check. A collision or exceeding range runs
 * Destruction.
 */
using System.Collections;
using UnityEngine;

public class BossBountyHunterHeavyProjectile : MissileProjectileTemplate
{
	public Renderer myRenderer;
	public ParticleSystem explosionParticles;
	public NewTimedTrailRenderer trailRenderer;
	public AudioClip hitClip;
	private AudioSource[] audioSources;
	private bool destroyed;
	private Vector3 initialPos;
	private float arcPercent;
	private Vector3 iniArcPos;
	private Vector3 midArcPos;
	public Vector3 endArcPos;
	public Transform targetTransform;

	protected override void Awake()
	{
		base.Awake();
		audioSources = audioSources.AttachAudioSources(hitClip, base.transform, 1, false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		if (targetTransform != null)
		{
			myCollider.enabled = false;
			myRenderer.transform.localScale = Vector3.zero;
			myRenderer.enabled = true;
			TweenScale.Begin(myRenderer.gameObject, 0.5f, Vector3.one);
			arcPercent = 0f;
			iniArcPos = myTransform.position;
			midArcPos = iniArcPos + (endArcPos - iniArcPos) * 0.5f;
			// Control point sits halfway along the path and 2 units higher: from (0,0,0) to
			// (10,0,0) it is (5,2,0), so the arc bulges upward.
			midArcPos.y += 2f;
			destroyed = false;
			StartCoroutine(RunArc());
		}
	}

	private IEnumerator RunArc()
	{
		// Random spin per axis in degrees per second; the int overload excludes its upper bound,
		// giving -360 to 359.
		Vector3 increment = new Vector3(UnityEngine.Random.Range(-360, 360), UnityEngine.Random.Range(-360, 360), UnityEngine.Random.Range(-360, 360));
		while (arcPercent <= 1f)
		{
			// While timeScale is 0 the arc does not advance; otherwise arcPercent grows by
			// deltaTime, so the arc lasts about one second of game time.
			if (Time.timeScale != 0f)
			{
				arcPercent += Time.deltaTime;
				myTransform.position = GlobalFormulas.GetQuadraticCoordinates(arcPercent, iniArcPos, midArcPos, endArcPos);
				myTransform.eulerAngles += increment * Time.deltaTime;
			}
			yield return null;
		}
		LaunchProjectile();
	}

	private void LaunchProjectile()
	{
		trailRenderer.emit = true;
		initialPos = myTransform.position;
		myCollider.enabled = true;
		// Clearing leftover motion makes the launch velocity exactly speed toward where the target
		// is at this moment.
		myRigidbody.velocity = Vector3.zero;
		myRigidbody.angularVelocity = Vector3.zero;
		myRigidbody.AddForce((targetTransform.position - myTransform.position).normalized * speed, ForceMode.VelocityChange);
		StartCoroutine(CheckMaxDistance());
		TweenRotation.Begin(myGameObject, 0.2f, Quaternion.LookRotation(targetTransform.position - myTransform.position, Vector3.up));
	}

	private IEnumerator CheckMaxDistance()
	{
		while (!destroyed)
		{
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
			// Targets whose AbnormalStatus is "bladestorm" take no damage or push, yet the
			// projectile is still destroyed.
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
		trailRenderer.emit = false;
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
