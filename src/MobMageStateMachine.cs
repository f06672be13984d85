/*
 * Runs the mage's channelled lightning attack: AttackTarget starts a charge through the animator,
 * the animator calls SpawnAttack when the charge clip ends, and Update then ticks damage on the
 * target and stretches the beam lines to it until channel time runs out. Moving beyond
 * attackRange, a staggering hit, losing the target or death each end the channel by hiding the
 * lines, stopping hand particles and calling StopAttack. The attacking flag decides whether Update
 * counts down the cooldown or runs the damage ticks.
 */
using UnityEngine;

public class MobMageStateMachine : MobStateMachine
{
	//GameObject that will be the start pos of the attack
	public Transform placeholderDamageFront;
	
	public LineRenderer[] placeholderLineRenderer;
	public ParticleSystem[] placeholderLightningHand;
	
	//Attack range stuffs
	public float attackCooldown;
	private float attackCooldownTimer;
	
	public float attackDamage;
	public float attackTimePerTick;
	private float attackTimerPerTick;
	
	public float attackDuration;
	private float attackDurationTimer;
	public float attackRange;

	public AudioClip clipAttack;
	private AudioSource[] attackAudioSources;
	public AudioSource[] AttackAudioSources {
		get { return attackAudioSources;}
	}

	private bool attacking;
	
	//Own Components
	private MobMageAnimator mageAnimator;
	
	protected override void Awake()
	{
		base.Awake();
		//get own component
		mageAnimator = GetComponent<MobMageAnimator>();
		for(int i=0;i<placeholderLineRenderer.Length;i++)
		{
			placeholderLineRenderer[i].renderer.enabled = false;
		}
		for(int i=0;i<placeholderLightningHand.Length;i++)
		{
			placeholderLightningHand[i].enableEmission = false;
		}
		// Scales damage by ten percent per player level, e.g. 20 at level 5 gives 20 × 1.5 = 30;
		// it multiplies the stored field once per Awake.
		attackDamage = attackDamage*(1f+PlayerStats.playerLevel*0.1f);
		
		attackAudioSources = attackAudioSources.AttachAudioSources(clipAttack,myTransform);
		attackAudioSources[0].gameObject.AddComponent<SFXListener>();
	}
	protected override void AttackTarget()
	{
		if(attackCooldownTimer <= 0)
		{
			Attack();
		}
	}
	
	private void Attack()
	{
		attackCooldownTimer = attackCooldown;
		// A channel cut short by a cancel leaves time that this charge must not tick away.
		attackDurationTimer = 0;
		attacking = true;
		StartCoroutine(mageAnimator.PlayAttack());
	}
	
	public void SpawnAttack()
	{
		// Set again here because Update, with no channel time yet, clears the flag on the
		// charge's first frame; a stagger stops the charge before this runs.
		attacking = true;
		for(int i=0;i<placeholderLineRenderer.Length;i++)
		{
			placeholderLineRenderer[i].renderer.enabled = true;
		}
		for(int i=0;i<placeholderLightningHand.Length;i++)
		{
			placeholderLightningHand[i].enableEmission = true;
		}
		// Starts the channel clock that Update counts down; the attack sound is played for the
		// same duration.
		attackDurationTimer = attackDuration;
		StartCoroutine(attackAudioSources.PlayClip(attackDuration));

	}
	
	
	private void Update()
	{
		if(dead)
		{
			attacking = false;
			for(int i=0;i<placeholderLineRenderer.Length;i++)
			{
				placeholderLineRenderer[i].renderer.enabled = false;
			}
			for(int i=0;i<placeholderLightningHand.Length;i++)
			{
				placeholderLightningHand[i].enableEmission = false;
			}
			mageAnimator.StopAttack();
			return;
		}
		
		//Attack Cooldown
		if(!attacking)
		{
			// Attack cooldown
			if(attackCooldownTimer > 0)
			{
				// The cooldown only runs while no channel is active, so the full wait starts after
				// the beam ends.
				attackCooldownTimer -= Time.deltaTime;
			}
		}
		else
		{
			if(targetTransform!=null)
			{
				attackDurationTimer -= Time.deltaTime;
				if(attackDurationTimer > 0)
				{
					// Deals a hit whenever the tick timer has run out, then reloads it; the timer
					// keeps its value between channels, so a channel that starts with the timer at
					// or below zero hits on its first frame.
					if(attackTimerPerTick <= 0)
					{
						targetHealthHandler.TakeDamage(attackDamage,false,0.1f,2f);
						attackTimerPerTick = attackTimePerTick;
					}
					else
					{
						attackTimerPerTick -= Time.deltaTime;
					}
					for(int i=0;i<placeholderLineRenderer.Length;i++)
					{
						// Both line ends are refreshed every frame from each renderer's own
						// position to the target, so the beam follows both of them while
						// channelling.
						placeholderLineRenderer[i].SetPosition(0,placeholderLineRenderer[i].transform.position);
						placeholderLineRenderer[i].SetPosition(1,targetTransform.position);
					}
				}
				else
				{
					attacking = false;
					
					for(int i=0;i<placeholderLineRenderer.Length;i++)
					{
						placeholderLineRenderer[i].renderer.enabled = false;
					}
					for(int i=0;i<placeholderLightningHand.Length;i++)
					{
						placeholderLightningHand[i].enableEmission = false;
					}
					mageAnimator.StopAttack();
				}
			}
			else
			{
				attacking = false;
				for(int i=0;i<placeholderLineRenderer.Length;i++)
				{
					placeholderLineRenderer[i].renderer.enabled = false;
				}
				for(int i=0;i<placeholderLightningHand.Length;i++)
				{
					placeholderLightningHand[i].enableEmission = false;
				}
				mageAnimator.StopAttack();
			}
		}
	}
	
	protected override void LateUpdate()
	{
		if(!dead && targetTransform!=null)
		{

			// Squared lengths avoid a square root: with attackRange 10, the channel breaks once
			// the squared distance passes 100.
			distanceToTarget = (targetTransform.position - myTransform.position);
			//If Far Enough To Stop attacking
			if(attacking && distanceToTarget.sqrMagnitude > attackRange * attackRange)
			{
				// Cancel Attack
				attacking = false;
				for(int i=0;i<placeholderLineRenderer.Length;i++)
				{
					placeholderLineRenderer[i].renderer.enabled = false;
				}
				for(int i=0;i<placeholderLightningHand.Length;i++)
				{
					placeholderLightningHand[i].enableEmission = false;
				}
				mageAnimator.StopAttack();
			}
		}
		
		// The base LateUpdate runs after the range check whether or not the mage is dead or has a
		// target.
		base.LateUpdate();
	}

	public override void TookHit(bool stagger)
	{
		//stop attack everytime it took hit
		base.TookHit (stagger);
		// Only a staggering hit cancels the channel; other hits leave it running.
		if(stagger)
		{
			attacking = false;
			for(int i=0;i<placeholderLineRenderer.Length;i++)
			{
				placeholderLineRenderer[i].renderer.enabled = false;
			}
			for(int i=0;i<placeholderLightningHand.Length;i++)
			{
				placeholderLightningHand[i].enableEmission = false;
			}
			mageAnimator.StopAttack();
		}
	}
	
	public override void KillingBlow ()
	{
		base.KillingBlow ();
		GlobalStats.MageKill();
	}
}
