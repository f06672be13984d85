/*
 * Mine that flies along the same raised quadratic arc as the grenade, but clamps percent so that
 * it lands exactly on endPosition. On landing it plays the landing sound, arms itself and enables
 * its collider. Its first trigger contact while armed damages and pushes every enemy in radius,
 * stops all its coroutines and calls Destroy at once. OnEnable also starts Destroy(duration), so a
 * mine that never goes off is removed with the same sound and particles but does no damage.
 * Destroy stops the particles after four seconds and deactivates the object one second later.
 */
using UnityEngine;
using System.Collections;

public class MineProjectileBehaviour : MonoBehaviour
{
	public float damage, duration, force, radius;
	
	private Vector3 iniPosition, midPosition;
	public Vector3 endPosition;
	public float flightHeight;
	private float percent; 
	
	public Renderer myRenderer;
	public ParticleSystem blowUpParticles;
	
	public AudioClip landingClip;
	private AudioSource[] landingClipAS;
	
	public AudioClip hitClip;
	private AudioSource[] hitClipAS;
	
	private GameObject myGameObject;
	private Transform myTransform;
	private Collider myCollider;
	private AudioSource[] audioSources;
	
	private Collider[] affectedEnemies;
	private Vector3 totalRotation;
	
	/// <summary>
	/// True only between landing and detonation or timeout; this gates OnTriggerEnter.
	/// </summary>
	private bool readyToBlow;
	
	public LayerMask layerEnemies;
	
	private bool destroyed;
	
	void Awake()
	{
		myGameObject = gameObject;
		myTransform = transform;
		myCollider = collider;
		
		totalRotation = new Vector3(360, 0, 360);
		
		landingClipAS = landingClipAS.AttachAudioSources(landingClip, myTransform, 1, false);
		landingClipAS[0].gameObject.AddComponent<SFXListener>();
		
		hitClipAS = hitClipAS.AttachAudioSources(hitClip, myTransform, 1, false);
		hitClipAS[0].gameObject.AddComponent<SFXListener>();
	}
	
	void OnEnable()
	{
		readyToBlow = false;
		destroyed = false;
		
		// The collider stays off during flight, so nothing can set the mine off in mid-air.
		myCollider.enabled = false;
		myRenderer.enabled = true;
	
		percent = 0f;
		iniPosition = myTransform.position;
		midPosition = iniPosition + (endPosition - iniPosition) * 0.5f;
		midPosition.y += flightHeight;
		StartCoroutine(TweenToTarget());
	
		// The timeout counts from enable, so duration includes the flight time.
		StartCoroutine(Destroy(duration));
	}
	
	IEnumerator TweenToTarget()
	{
		while(percent < 1f)
		{
			percent += Time.deltaTime;
			// Clamping ends the loop with the mine exactly at endPosition: 0.98 plus a 0.03 frame
			// gives 1, not 1.01.
			if(percent > 1f)
			{
				percent = 1f;
			}
			
			myTransform.position = GlobalFormulas.GetQuadraticCoordinates(percent, iniPosition, midPosition, endPosition);
			
			myTransform.eulerAngles = totalRotation * percent;
			
			yield return new WaitForEndOfFrame();
		}
		
		// Play landing audio when it activates
		landingClipAS.PlayClip();
		
		readyToBlow = true;
		myCollider.enabled = true;
	}
	
	void OnTriggerEnter()
	{
		if(readyToBlow)
		{
			// Cleared at once, so other contacts before Destroy runs set off nothing more.
			readyToBlow = false;
			
			// Unlike the grenade, skill use fires on every detonation, even when no enemy is in
			// the radius.
			if(PlayerStats.selectedCharacter == (int)PlayerStats.CharacterName.WYATT)
			{
				CoroutineManager.Instance.StartCoroutine(PlayerStats.WyattSkillUse());
			}
			
			affectedEnemies = Physics.OverlapSphere(myTransform.position, radius, layerEnemies);
			
			for(int i = 0; i < affectedEnemies.Length; i++)
			{
				HealthHandler enemyHealth = affectedEnemies[i].gameObject.GetComponent<HealthHandler>();
				enemyHealth.TakeDamage(damage, true, 0.1f, 2f);
				
				if(enemyHealth.Health <= 0)
				{
					// Each kill counts as a mine launcher kill and a Wyatt kill, whoever is
					// selected.
					GlobalStats.MinelauncherKill();
					GlobalStats.WyattKill();
				}
				
				affectedEnemies[i].rigidbody.AddExplosionForce(force, myTransform.position, radius, 5f);
			}
			
			// This cancels the pending Destroy(duration) timeout, so only the detonation's Destroy
			// runs.
			StopAllCoroutines();
			StartCoroutine(Destroy(0f));
		}
	}
	
	IEnumerator Destroy(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		// The guard means a timeout and a detonation can't both run the removal.
		if(!destroyed)
		{
			destroyed = true;
			
			myCollider.enabled = false;
			myRenderer.enabled = false;

			// This also disarms the mine when Destroy comes from the timeout.
			readyToBlow = false;
			
			// Play audio when hitting enemies
			hitClipAS.PlayClip();
			
			blowUpParticles.Play(true);
			
			yield return new WaitForSeconds(4f);
			
			// Emission stops after four seconds, and one more second lets the live particles fade
			// before the object is deactivated.
			blowUpParticles.Stop(true);
			
			yield return new WaitForSeconds(1f);
			
			myGameObject.SetActive(false);
		}
	}
}
