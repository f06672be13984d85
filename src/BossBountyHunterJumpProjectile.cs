/*
 * Drops a pooled projectile straight down at speed on each activation and schedules SetActiveTimed
 * at 10 s. Any collision runs Destruction, which stops the body, plays the explosion and schedules
 * SetActiveTimed at 4 s.
 */
using UnityEngine;

public class BossBountyHunterJumpProjectile : MissileProjectileTemplate
{
	public ParticleSystem particleExplosion;
	public LayerMask layerPlayer;
	public Renderer myRenderer;
	public AudioClip[] hitClip;
	private AudioSource[] hitClipAS;
	private Collider[] possibleTargets;

	protected override void Awake()
	{
		base.Awake();
		hitClipAS = hitClipAS.AttachAudioSources(hitClip, myTransform, 2);
		hitClipAS[0].gameObject.AddComponent<SFXListener>();
		// Leaves the object inactive after setup; OnEnable prepares each flight.
		gameObject.SetActive(false);
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		myRenderer.enabled = true;
		myCollider.enabled = true;
		myRigidbody.AddForce(Vector3.down * speed, ForceMode.VelocityChange);
		StartCoroutine(SetActiveTimed(10f));
	}

	protected override void OnCollisionEnter(Collision col)
	{
		// Only a layer 9 hit hides the renderer, then damages and pushes each collider within
		// radius on layerPlayer away from the impact point.
		if (col.gameObject.layer == 9)
		{
			myRenderer.enabled = false;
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
		myCollider.enabled = false;
		myRigidbody.velocity = Vector3.zero;
		particleExplosion.Play(true);
		StartCoroutine(SetActiveTimed(4f));
	}
}
