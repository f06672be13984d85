/*
 * Grenade that flies from the position it was enabled at, along a quadratic curve through a raised
 * midpoint towards endPosition, spinning as it goes. OnEnable resets the flags and starts the
 * tween. Each frame the tween advances percent by frame time until the grenade drops below
 * endPosition.y, and then starts Destroy. Destroy damages and pushes every enemy collider in
 * radius and counts kills. It then hides the grenade, plays the blast particles and deactivates
 * the object six seconds later.
 */
using UnityEngine;
using System.Collections;

public class GrenadeProjectileBehaviour : MonoBehaviour
{
	public float damage, force, radius;
	
	private Vector3 iniPosition, midPosition;
	public Vector3 endPosition;
	public float flightHeight;
	private float percent; 
	
	public ParticleSystem blowUpParticles;
	public NewTimedTrailRenderer trailRenderer;
	
	public AudioClip audioClip;
	private AudioSource[] audioSources;
	
	private GameObject myGameObject;
	private Transform myTransform;
	private Renderer myRenderer;
	private Collider myCollider;
	private Collider[] affectedEnemies;
	private Vector3 totalRotation;
	
	public LayerMask layerEnemies;
	
	private bool destroyed;
	
	void Awake()
	{
		myGameObject = gameObject;
		myTransform = transform;
		myRenderer = GetComponentInChildren<Renderer>();
		myCollider = collider;
		
		// One full turn about x and z as percent goes from 0 to 1; at 0.5 the angles are (180, 0,
		// 180).
		totalRotation = new Vector3(360, 0, 360);
		
		audioSources = audioSources.AttachAudioSources(audioClip, myTransform, 1, false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
		
		trailRenderer.emit = false;
	}
	
	void OnEnable()
	{
		destroyed = false;
		
		myRenderer.enabled = true;
		myCollider.enabled = true;
		trailRenderer.emit = true;
		
		percent = 0f;
		iniPosition = myTransform.position;
		// Control point halfway along and raised: from (0,0,0) to (10,0,0) with flightHeight 4 it
		// is (5,4,0).
		midPosition = iniPosition + (endPosition - iniPosition) * 0.5f;
		midPosition.y += flightHeight;
		StartCoroutine(TweenToTarget());
	}
	
	IEnumerator TweenToTarget()
	{
		while(!destroyed)
		{
			// Percent rises by elapsed seconds, so the pace along the curve does not depend on the
			// throw distance.
			percent += Time.deltaTime;
				
			myTransform.position = GlobalFormulas.GetQuadraticCoordinates(percent, iniPosition, midPosition, endPosition);
			
			myTransform.eulerAngles = totalRotation * percent;
			
			yield return new WaitForEndOfFrame();
			
			// This can start Destroy on several frames before one of them runs. The !destroyed
			// check in Destroy lets only the first of them explode.
			if(myTransform.position.y < endPosition.y)
			{
				StartCoroutine(Destroy(0f));
			}
		}
	}
	
	IEnumerator Destroy(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		if(!destroyed)
		{
			// Play audio
			audioSources.PlayClip();
		
			affectedEnemies = Physics.OverlapSphere(myTransform.position, radius, layerEnemies);
			
			for(int i = 0; i < affectedEnemies.Length; i++)
			{
				// Skill use is triggered once per blast, and only when at least one enemy is
				// caught (i == 0).
				if(PlayerStats.selectedCharacter == (int)PlayerStats.CharacterName.WYATT && i == 0)
				{
					CoroutineManager.Instance.StartCoroutine(PlayerStats.WyattSkillUse());
				}
			
				HealthHandler enemyHealth = affectedEnemies[i].gameObject.GetComponent<HealthHandler>();
				enemyHealth.TakeDamage(damage, true, 0.1f, 2f);
				
				if(enemyHealth.Health <= 0)
				{
					// Every kill counts as both a grenade launcher kill and a Wyatt kill, whoever
					// is selected.
					GlobalStats.GrenadelauncherKill();
					GlobalStats.WyattKill();
				}
				
				// The upward modifier 5 lifts the enemies as well as pushing them away from the
				// centre.
				affectedEnemies[i].rigidbody.AddExplosionForce(force, myTransform.position, radius, 5f);
			}
			
			destroyed = true;
			
			myCollider.enabled = false;
			myRenderer.enabled = false;
			trailRenderer.emit = false;
			
			
			// Play audio
			audioSources.PlayClip();
			
			blowUpParticles.Play(true);
			
			// The object stays active but hidden for six seconds so the blast particles can play
			// out.
			yield return new WaitForSeconds(6f);
			
			myGameObject.SetActive(false);
		}
	}
}
