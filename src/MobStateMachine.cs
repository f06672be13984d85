/*
 * Shared mob logic. A spawned mob starts hidden, without gravity and on layer 16 until StartFadeIn
 * dissolves it in and sets readyToStart. In each physics step FixedUpdate checks the ground, then
 * chases the target, attacks once in actionRange and facing it, drops a dead target, or asks
 * MobEnemyFinder for one. LateUpdate turns the mob toward the target. Subclasses supply
 * AttackTarget and use CharacterInAction to hold the mob still during actions. KillingBlow updates
 * the GlobalProgress counters and fades the mob out before deactivating it.
 */
using UnityEngine;
using System.Collections;

public class MobStateMachine : MonoBehaviour {

	/// <summary>
	/// Handed to MobEnemyFinder in Awake; later changes do not reach it.
	/// </summary>
	public float sightRange = 900f;

	public AudioClip[] clipDying;
	protected AudioSource[] audioSourcesDying;
	public AudioClip[] clipPortal;
	protected AudioSource[] audioSourcesPortal;

	[HideInInspector] public bool dead;
	
	public float goldValue;
	public float experienceValue;
	public float movementSpeed;
	public float actionRange;

	public Animation shadowAnimation;
	
	protected Transform myTransform;
	private Rigidbody myRigidbody;
	protected CapsuleCollider myCollider;
	
	protected MobAnimator mobAnimator;
	private GroundChecker groundChecker;
	
	/// <summary>
	/// Drag from the prefab, restored once the mob is grounded after GroundChecker zeroed it in the
	/// air.
	/// </summary>
	private float originalDrag;
	
	private StatusHandler statusHandler;
	private MobEnemyFinder enemyFinder;
	
	private Vector3 movementDirection;
	private Vector3 facingDirection;
	protected Transform targetTransform;
	protected HealthHandler targetHealthHandler;
	
	/// <summary>
	/// Stays set while a search is pending, so FixedUpdate starts only one FindEnemies chain at a
	/// time.
	/// </summary>
	protected bool lookingForTarget;
	protected bool moving;
	protected bool falling;

	protected Vector3 distanceToTarget;
	protected float squareMagnitude;

	private Vector3 deltaVelocity;

	protected bool characterBusy;

	// Dissolving Shader
	public GameObject regularRenderer;
	public GameObject dissolvingRenderer;
	public UISprite shadowSprite;
	private Material dissolvingMaterial;
	private string dissolvingParameter = "_SliceAmount";
	private bool readyToStart;
	/// <summary>
	/// A 0-to-1 progress value shared by fade-in and fade-out; the shader parameter receives 1
	/// minus this value.
	/// </summary>
	private float dissolvingPercent;

	// Custom Layers
	private int originalLayer;
	
	//-------------------------------------------------------------------------------
	public Transform TargetTransform
	{
		get { return targetTransform; }
		set { targetTransform = value; }
	}
	
	//-------------------------------------------------------------------------------
	public HealthHandler TargetHealthHandler
	{
		get { return targetHealthHandler; }
		set { targetHealthHandler = value; }
	}
	
	//-------------------------------------------------------------------------------
	public bool Moving
	{
		get { return moving; }
		set { moving = value; }
	}
	
	//-------------------------------------------------------------------------------
	public bool Falling
	{
		get { return falling; }
		set { falling = value; }
	}
	
	//-------------------------------------------------------------------------------
	public bool CharacterBusy
	{
		get { return characterBusy; }
		set { characterBusy = value; }
	}
	
	
	//-------------------------------------------------------------------------------
	protected virtual void Awake()
	{
		myTransform = transform;
		myRigidbody = rigidbody;
		// The cast requires a CapsuleCollider on the mob; any other collider type throws here.
		myCollider = (CapsuleCollider)collider;
		originalDrag = myRigidbody.drag;
		
		mobAnimator = GetComponent<MobAnimator>();
		
		groundChecker = GetComponentInChildren<GroundChecker>();
		statusHandler = GetComponent<StatusHandler>();
		enemyFinder = GetComponentInChildren<MobEnemyFinder>();
		enemyFinder.MobSM = this;
		enemyFinder.TotalRange = sightRange;

		audioSourcesDying = AudioSourceExtension.AttachAudioSources(audioSourcesDying, clipDying, myTransform);
		audioSourcesDying[0].gameObject.AddComponent<SFXListener>();

		audioSourcesPortal = AudioSourceExtension.AttachAudioSources(audioSourcesPortal, clipPortal, myTransform);
		audioSourcesPortal[0].gameObject.AddComponent<SFXListener>();

		// Dissolving Shader Handler
		dissolvingMaterial = dissolvingRenderer.renderer.material;

		// Custom Layer Handler
		originalLayer = gameObject.layer;
		
		// Until fade-in finishes, the mob has no gravity, its shadow is invisible and it sits on
		// layer 16 instead of originalLayer.
		myRigidbody.useGravity = false;
		shadowSprite.alpha = 0f;
		gameObject.layer = 16;
	}
	
	
	//-------------------------------------------------------------------------------
	protected virtual void OnEnable()
	{
		GlobalProgress.monstersAlive += 1;
		regularRenderer.SetActive(false);
		dissolvingRenderer.SetActive(false);
		AudioSourceExtension.PlayClip(audioSourcesPortal);
	}
	
	//-------------------------------------------------------------------------------
	void OnDisable()
	{
		// KillingBlow has already decremented monstersAlive for a dead mob, so only a mob removed
		// while alive is subtracted here.
		if(!dead)
			GlobalProgress.monstersAlive -= 1;
	}

	//-------------------------------------------------------------------------------
	protected virtual IEnumerator StartFadeIn()
	{
		dissolvingMaterial.SetFloat(dissolvingParameter, 1f);
		dissolvingRenderer.SetActive(true);
		
		while(dissolvingPercent < 1f)
		{
			// Rises 0.5 per second, so fade-in takes about 2 s. Fade-out subtracts 1 per second
			// and takes about 1 s after its 2 s delay.
			dissolvingPercent += (Time.deltaTime * 0.5f);
			dissolvingMaterial.SetFloat(dissolvingParameter, 1f - dissolvingPercent);
			shadowSprite.alpha = dissolvingPercent;
			yield return new WaitForEndOfFrame();
		}
		
		dissolvingRenderer.SetActive(false);
		regularRenderer.SetActive(true);
		myRigidbody.useGravity = true;
		readyToStart = true;
		// Only from here on does FixedUpdate act, gravity apply and the original layer return.
		gameObject.layer = originalLayer;
	}
	
	//-------------------------------------------------------------------------------
	IEnumerator StartFadeOut()
	{
		yield return new WaitForSeconds(2f);
		
		dissolvingRenderer.SetActive(true);
		regularRenderer.SetActive(false);
		
		while(dissolvingPercent > 0f)
		{
			dissolvingPercent -= Time.deltaTime;
			dissolvingMaterial.SetFloat(dissolvingParameter, 1f - dissolvingPercent);
			shadowSprite.alpha = dissolvingPercent;
			yield return new WaitForEndOfFrame();
		}
		
		gameObject.SetActive(false);
	}
	
	//-------------------------------------------------------------------------------
	void FixedUpdate()
	{
		// Nothing runs before fade-in, after death or while airborne, and in those cases
		// MoveCharacter is skipped as well.
		if(!readyToStart) return;
		if(dead) return;		
		if(!GroundChecker()) return;
		
		if(!characterBusy)
		{
			if(targetTransform != null)
			{
				if(targetHealthHandler.Health > 0f)
				{
					distanceToTarget = targetTransform.position - myTransform.position; 
					squareMagnitude = distanceToTarget.sqrMagnitude;
					
					// With actionRange 2, the mob chases while the squared distance exceeds 4.
					if(squareMagnitude > actionRange * actionRange)
					{
						movementDirection = distanceToTarget;
						movementDirection.y = 0f;
						movementDirection.Normalize();
						moving = true;
					}
					else
					{
						movementDirection = Vector3.zero;
						moving = false;
						
						// A dot above 0.9 means forward is within about 26 degrees of
						// facingDirection, which LateUpdate keeps current.
						if(Vector3.Dot(myTransform.forward, facingDirection) > 0.9f)
							AttackTarget();
					}		
				}
				else
				{
					movementDirection = Vector3.zero;
					moving = false;
					// Clearing the target makes the next step start a new search.
					targetTransform = null;
					targetHealthHandler = null;
				}
			}
			else
			{
				if(!lookingForTarget)
				{
					lookingForTarget = true;
					enemyFinder.FindEnemies();
				}
				
				movementDirection = Vector3.zero;
				moving = false;
			}
		}
		else
		{
			// While busy the desired velocity is zero, so MoveCharacter brakes the mob during
			// attacks and hits.
			movementDirection = Vector3.zero;
			moving = false;
		}
		
		MoveCharacter();
	}
	
	//-------------------------------------------------------------------------------
	protected virtual void LateUpdate()
	{
		if(dead) return;
		
		if(targetTransform != null)
		{
			LookToTarget();
		}
	}
	
	//-------------------------------------------------------------------------------
	private void MoveCharacter()
	{
		// slowIntensity scales the speed: movementSpeed 4 with 0.5 gives 2.
		deltaVelocity = movementDirection * movementSpeed * statusHandler.slowIntensity;
		
		// The force is desired minus current velocity, vertical part included, so it steers toward
		// the desired velocity over several steps.
		myRigidbody.AddForce(deltaVelocity - myRigidbody.velocity);
	}

	//-------------------------------------------------------------------------------
	private void LookToTarget()
	{
		facingDirection = distanceToTarget;
		facingDirection.y = 0f;
		facingDirection.Normalize();

		// This is zero when the target is straight above or below. Keeping forward then avoids a
		// degenerate rotation and still passes the dot test.
		if(facingDirection == Vector3.zero)
			facingDirection = myTransform.forward;
		else
			myTransform.forward = Vector3.Lerp(myTransform.forward, facingDirection, 0.1f);
	}
	
	//-------------------------------------------------------------------------------
	public IEnumerator AssignTarget(Transform enemy)
	{
		if(enemy != null)
		{
			targetTransform = enemy;
			targetHealthHandler = targetTransform.GetComponent<HealthHandler>();
			lookingForTarget = false;
		}
		else
		{
			// When no player is found, the search retries every 2 s, and lookingForTarget stays
			// true in the meantime.
			yield return new WaitForSeconds(2f);
			enemyFinder.FindEnemies();
		}
	}
	
	//-------------------------------------------------------------------------------
	private bool GroundChecker()
	{
		// Moving down faster than 1 unit per second counts as falling and skips all control.
		if(myRigidbody.velocity.y < -1f)
		{
			falling = true;
			return false;
		}
		
		else
		{
			falling = false; 
			
			if(!groundChecker.grounded)
			{
				// While airborne, drag drops to zero and the desired direction is cleared.
				if(myRigidbody.drag != 0f)
					myRigidbody.drag = 0f;
				
				movementDirection = Vector3.zero;
			}
			else if(myRigidbody.drag != originalDrag)
			{
				myRigidbody.drag = originalDrag;
			}
			
			
			return groundChecker.grounded;
		}
	}
	
	
	//-------------------------------------------------------------------------------
	protected virtual void AttackTarget()
	{
		
	}
	
	//-------------------------------------------------------------------------------
	public virtual IEnumerator CharacterInAction(float waitTime)
	{
		// A single flag is shared, so when calls overlap, the first one to finish clears the busy
		// state.
		characterBusy = true;
		yield return new WaitForSeconds(waitTime);
		characterBusy = false;
	}

	//-------------------------------------------------------------------------------
	public virtual void TookHit(bool stagger)
	{
		if(stagger)
		{
			// Stops coroutines running on this component, such as a pending AssignTarget retry. A
			// new search then starts after 2 s, and the current target stays set until it finds
			// one.
			StopAllCoroutines();
			StartCoroutine(mobAnimator.PlayHit());
			lookingForTarget = true;
			StartCoroutine(AssignTarget(null));
		}
	}
	
	//-------------------------------------------------------------------------------
	public virtual void KillingBlow()
	{
		// Cancels pending retries and other coroutines of this component before the death sequence
		// starts.
		StopAllCoroutines();

		AudioSourceExtension.PlayClip(audioSourcesDying);

		shadowAnimation.Play();
		StartCoroutine(mobAnimator.PlayDeath());
		gameObject.layer = 16;

		// dead halts FixedUpdate and LateUpdate and tells OnDisable not to decrement monstersAlive
		// again.
		dead = true;

		GlobalProgress.monstersAlive -= 1;
		GlobalProgress.monstersKilled += 1;
		GlobalProgress.goldToReceive += goldValue;
		GlobalProgress.xpToReceive += experienceValue;
		
		StartCoroutine(StartFadeOut());
	}
}
