/*
 * Ranged companion that fires pooled autoshot projectiles straight from AttackTarget, not from an
 * animation event. Awake pools twenty shots and gives each the same damage, speed, force and
 * attackRange. Each attack starts the shooting animation, plays the sound, aims a flat shot at the
 * target and spawns it. After attacksBeforeRetreat shots it resets its count and retreats to the
 * player.
 */
using UnityEngine;

public class NPCWyattStateMachine : NPCBasicStateMachine
{
	private NPCWyattAnimator wyattAnimator;
	
	public int attacksBeforeRetreat = 3;
	private int attacksDone = 0;
	
	public Transform placeholderShotPosition;
	
	private ObjectRecycler projectiles;
	private AutoshotProjectileBehaviour[] projectileBehaviour;
	public float autoAttackDamage;
	public float autoAttackSpeed;
	public float autoAttackForce;
	
	public GameObject autoAttackPrefab;
	
	public AudioClip autoAttackAudioClip;
	private AudioSource[] audioSources;
	
	protected override void Awake ()
	{	
		base.Awake();
		
		wyattAnimator = GetComponent<NPCWyattAnimator>();
		projectiles = new ObjectRecycler();
		projectiles.CreatePool(ObjectName.skillHolder, "Wyatt-Autoshot", autoAttackPrefab, 20);
		projectileBehaviour = new AutoshotProjectileBehaviour[projectiles.all.Count];
		
		for(int i = 0; i < projectiles.all.Count; i++)
		{
			projectileBehaviour[i] = projectiles.all[i].GetComponent<AutoshotProjectileBehaviour>();
			// A base of 5 with a modifier of 1.2 at level 2 gives 5 × 1.4 = 7 damage per shot,
			// before the autoshot's own 1x to 3x variant factor.
			projectileBehaviour[i].damage = autoAttackDamage * (PlayerStats.damageModifier[(int)PlayerStats.CharacterName.WYATT] + PlayerStats.playerLevel * 0.1f);
			projectileBehaviour[i].speed = autoAttackSpeed;
			projectileBehaviour[i].force = autoAttackForce;
			// The autoshot's CheckMaxDistance uses this range, so shots are removed beyond the
			// companion's own attack range.
			projectileBehaviour[i].range = attackRange;
		}
		
		// Create array of audio sources
		audioSources = audioSources.AttachAudioSources(autoAttackAudioClip, myTransform, 3, false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	protected override void AttackTarget ()
	{
		base.AttackTarget();
		
		attacksDone++;
		
		StartCoroutine(wyattAnimator.PlayAutoAttack());
		
		audioSources.PlayClip();
		Vector3 dir = targetTransform.position - placeholderShotPosition.position;
		dir.y = 0f;
		// The autoshot launches in OnEnable only when its direction is non-zero, so the direction
		// must be written before Spawn enables it.
		projectileBehaviour[projectiles.index].direction = dir.normalized;
		projectiles.Spawn(placeholderShotPosition.position, Quaternion.identity);
		
		// At the default of 3, every third shot sends Wyatt back towards the player.
		if(attacksDone >= attacksBeforeRetreat)
		{
			attacksDone = 0;
			RetreatToPlayer(false);
		}
	}
}
