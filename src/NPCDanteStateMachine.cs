/*
 * Melee companion state machine. Awake pools three damage dealers, each with damage that rises
 * with its pool position and is scaled by Dante's damage modifier and the player level. After the
 * base step in each FixedUpdate, it retreats to the player when health is low or the player is too
 * far away; both checks can fire in the same step. AttackTarget cycles the slash index 0, 1, 2
 * through the animator, which calls back into DealDamage and ActivateTrail.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NPCDanteStateMachine : NPCBasicStateMachine
{
	private NPCDanteAnimator danteAnimator;
	
	/// <summary>
	/// Hidden in the Inspector because Awake fills it from child trail renderers.
	/// </summary>
	[HideInInspector]
	public NewTimedTrailRenderer[] timedRenderer;
	
	public Transform placeholderDamageFront;
	public GameObject damageDealerPrefab;
	
	/// <summary>
	/// A fraction of max health: at 0.1, retreat starts below 10%.
	/// </summary>
	public float healthBeforeRetreat = 0.1f;
	public float distanceBeforeRetreat;
	
	private HealthHandler healthHandler;
	
	public float autoAttackDamage;
	public float autoAttackForce;
	public float autoAttackRadius;
	
	private ObjectRecycler projectiles;
	private DamageDealer[] projectileBehaviour;
	
	/// <summary>
	/// Next slash to play; cycles 0, 1, 2.
	/// </summary>
	private int index;
	
	public AudioClip autoAttackAudioClip;
	private AudioSource[] audioSources;
	protected override void Awake ()
	{
		base.Awake ();
		
		danteAnimator = GetComponent<NPCDanteAnimator>();
		healthHandler = GetComponent<HealthHandler>();
		
		timedRenderer = GetComponentsInChildren<NewTimedTrailRenderer>();
		
		projectiles = new ObjectRecycler();
		projectiles.CreatePool(ObjectName.skillHolder, "Dante-Slash", damageDealerPrefab, 3);
		projectileBehaviour = new DamageDealer[projectiles.all.Count];
		
		for(int i = 0; i < projectiles.all.Count; i++)
		{
			projectileBehaviour[i] = projectiles.all[i].GetComponent<DamageDealer>();
			// Pool item i gets 1 + 0.2·i² times the base: 1, 1.2, 1.8. With a modifier of 1 and
			// level 2, each is multiplied again by 1.2.
			projectileBehaviour[i].Damage = autoAttackDamage * (1 + i * i * 0.2f) * (PlayerStats.damageModifier[(int)PlayerStats.CharacterName.DANTE] + PlayerStats.playerLevel * 0.1f);
			projectileBehaviour[i].Force = autoAttackForce;
			// The dealer's uniform scale is set to the attack radius.
			projectileBehaviour[i].gameObject.transform.localScale = new Vector3(autoAttackRadius, autoAttackRadius, autoAttackRadius);
		}
		
		// Create array of audio sources
		audioSources = audioSources.AttachAudioSources(autoAttackAudioClip, myTransform, 3, false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	protected override void FixedUpdate ()
	{
		// This is in charge of handling the state machine of the enemy
		base.FixedUpdate ();
		if(healthHandler.Health < healthHandler.MaxHealth * healthBeforeRetreat)
		{
			RetreatToPlayer (true);
		}
		
		// Squared distances avoid a root: with distanceBeforeRetreat 8 the limit is 64.
		if((playerTransform.position - myTransform.position).sqrMagnitude > distanceBeforeRetreat * distanceBeforeRetreat)
		{
			RetreatToPlayer (false);
		}
	}
	
	protected override void AttackTarget ()
	{
		danteAnimator.PlayAutoAttack(index);
		audioSources.PlayClip();
		index++;
		if(index >= 3)
		{
			index = 0;
		}
	}
	
	public IEnumerator DealDamage(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		// Which pooled dealer appears is chosen by the recycler, so the damage depends on its pool
		// position rather than on the slash.
		projectiles.Spawn(placeholderDamageFront.position, Quaternion.identity);
	}
	
	public IEnumerator ActivateTrail(float initialDelay, float waitTime)
	{
		yield return new WaitForSeconds(initialDelay);
		for(int i = 0; i < timedRenderer.Length; i++)
		{
			timedRenderer[i].emit = true;
		}
		// The trail shows for waitTime seconds after initialDelay, then emission stops on every
		// renderer.
		yield return new WaitForSeconds(waitTime);
		for(int i = 0; i < timedRenderer.Length; i++)
		{
			timedRenderer[i].emit = false;
		}
	}
}
