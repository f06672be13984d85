/*
 * Drives a pooled projectile that falls straight down at speed on each activation while a
 * coroutine polls its distance from the spawn point. A collision or exceeding range runs
 * Destruction, which freezes the body, plays the explosion and schedules the dissolve and
 * SetActiveTimed; OnEnable restores drag, dissolve and collider for reuse.
 */
using System.Collections;
using UnityEngine;

public class BossBountyHunterHailProjectile : MissileProjectileTemplate
{
	public ParticleSystem particleExplosion;
	public NewTimedTrailRenderer trailRenderer;
	public LayerMask layerPlayer;
	public AudioClip[] hitClip;
	private AudioSource[] hitClipAS;
	private bool destroyed;
	private Vector3 initialPos;
	private Collider[] possibleTargets;
	private float originalDrag;
	public GameObject dissolvingRenderer;
	private Material dissolvingMaterial;
	private float dissolvingPercent;
	private string dissolvingParameter = "_SliceAmount";

	protected override void Awake()
	{
		base.Awake();
		// Cached before any Destruction raises drag, so OnEnable can restore it for the next
		// flight.
		originalDrag = myRigidbody.drag;
		dissolvingMaterial = dissolvingRenderer.renderer.material;
		hitClipAS = hitClipAS.AttachAudioSources(hitClip, myTransform, 2);
		hitClipAS[0].gameObject.AddComponent<SFXListener>();
		gameObject.SetActive(false);
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		myRigidbody.drag = originalDrag;
		dissolvingRenderer.SetActive(true);
		dissolvingPercent = 1f;
		dissolvingMaterial.SetFloat(dissolvingParameter, 0f);
		trailRenderer.emit = true;
		initialPos = myTransform.position;
		myCollider.enabled = true;
		myRigidbody.AddForce(Vector3.down * speed, ForceMode.VelocityChange);
		destroyed = false;
		StartCoroutine(CheckMaxDistance());
	}

	private IEnumerator CheckMaxDistance()
	{
		while (!destroyed)
		{
			// Squared comparison avoids a square root: range 20 gives a limit of 400. Polling
			// every 0.2 s lets the projectile pass range by up to 0.2 s of travel.
			if ((myTransform.position - initialPos).sqrMagnitude > range * range)
			{
				Destruction();
			}
			yield return new WaitForSeconds(0.2f);
		}
	}

	protected override void OnCollisionEnter(Collision col)
	{
		// Every collision ends in Destruction, but only a layer 9 hit damages and pushes each
		// collider within radius on layerPlayer; each one is expected to carry a HealthHandler and
		// a Rigidbody.
		if (col.gameObject.layer == 9)
		{
			trailRenderer.emit = false;
			possibleTargets = Physics.OverlapSphere(myTransform.position, radius, layerPlayer);
			hitClipAS.PlayClip();
			for (int i = 0; i < possibleTargets.Length; i++)
			{
				HealthHandler targetHealthHandler = possibleTargets[i].gameObject.GetComponent<HealthHandler>();
				targetHealthHandler.TakeDamage(damage, true, 0.1f, 2f);
				possibleTargets[i].rigidbody.AddForce((possibleTargets[i].transform.position - myTransform.position).normalized * force, ForceMode.Impulse);
			}
		}
		Destruction();
	}

	protected override void Destruction()
	{
		base.Destruction();
		destroyed = true;
		myCollider.enabled = false;
		myRigidbody.velocity = Vector3.zero;
		myRigidbody.drag = 1E+09f;
		particleExplosion.Play(true);
		StartCoroutine(SetActiveTimed(6f));
		// Fade starts 3 s later and lowers dissolvingPercent by 0.5 per second, so it ends about 5
		// s after destruction, before the 6 s SetActiveTimed.
		StartCoroutine(FadeOut(3f));
	}

	protected IEnumerator FadeOut(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		while (dissolvingPercent > 0f)
		{
			dissolvingPercent -= Time.deltaTime * 0.5f;
			dissolvingMaterial.SetFloat(dissolvingParameter, 1f - dissolvingPercent);
			yield return new WaitForEndOfFrame();
		}
		dissolvingRenderer.SetActive(false);
	}
}
