/*
 * Ranged companion state machine. Awake pools ten fireballs and sets their damage, speed, force
 * and range, with attackRange as the range. AttackTarget runs the base attack and then starts the
 * animator's cast coroutine, which calls SpawnFireball partway through the clip. SpawnFireball
 * aims at the target, fires a pooled fireball, counts attacks and retreats to the player after
 * attacksBeforeRetreat shots.
 */
using UnityEngine;

public class NPCLyleStateMachine : NPCBasicStateMachine
{
	private NPCLyleAnimator lyleAnimator;
	
	[HideInInspector]
	public LyleParticleController particleController;
	
	public Transform placeholderSpellPosition;

	/// <summary>
	/// At the default of 1, Lyle retreats after every fireball.
	/// </summary>
	public int attacksBeforeRetreat = 1;
	private int attacksDone = 0;
	
	private ObjectRecycler projectiles;
	private FireballProjectileBehaviour[] projectileBehaviour;
	public float autoAttackDamage;
	public float autoAttackSpeed;
	public float autoAttackForce;
	
	public GameObject autoAttackPrefab;
	
	public AudioClip autoAttackAudioClip;
	private AudioSource[] audioSources;
	
	protected override void Awake ()
	{	
		base.Awake();
		
		lyleAnimator = GetComponent<NPCLyleAnimator>();
		particleController = GetComponent<LyleParticleController>();
		projectiles = new ObjectRecycler();
		projectiles.CreatePool(ObjectName.skillHolder, "Lyle-Fireball", autoAttackPrefab, 10);
		projectileBehaviour = new FireballProjectileBehaviour[projectiles.all.Count];
		
		for(int i = 0; i < projectiles.all.Count; i++)
		{
			projectileBehaviour[i] = projectiles.all[i].GetComponent<FireballProjectileBehaviour>();
			// A base of 10 with a modifier of 1 at level 3 gives 10 × 1.3 = 13 damage.
			projectileBehaviour[i].damage = autoAttackDamage * (PlayerStats.damageModifier[(int)PlayerStats.CharacterName.LYLE] + PlayerStats.playerLevel * 0.1f);
			projectileBehaviour[i].speed = autoAttackSpeed;
			projectileBehaviour[i].force = autoAttackForce;
			projectileBehaviour[i].range = attackRange;
		}
		
		// Create array of audio sources
		audioSources = audioSources.AttachAudioSources(autoAttackAudioClip, myTransform, 3, false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	protected override void AttackTarget ()
	{
		base.AttackTarget();
		
		StartCoroutine(lyleAnimator.PlayAutoAttack());
	}
	
	public void SpawnFireball ()
	{
		attacksDone++;
		audioSources.PlayClip();
		Vector3 dir = targetTransform.position - placeholderSpellPosition.position;
		// Zeroing y keeps the shot level, even when the target stands higher or lower.
		dir.y = 0f;
		// The direction is written at projectiles.index before Spawn. This relies on
		// projectileBehaviour keeping the same order as projectiles.all, and on index naming the
		// object that Spawn uses next.
		projectileBehaviour[projectiles.index].direction = dir.normalized;
		projectiles.Spawn(placeholderSpellPosition.position, Quaternion.identity);
		
		if(attacksDone >= attacksBeforeRetreat)
		{
			// The count resets so that the next retreat again waits for a full set of attacks.
			attacksDone = 0;
			RetreatToPlayer(false);
		}
	}
}
