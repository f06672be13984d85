/*
 * Drives a boss that fades in through a dissolving renderer and then, on each physics step, chases
 * a player target and attacks once in range and facing it. When it has no target it asks the child
 * BossEnemyFinder for one. FixedUpdate sets movementDirection and moving, GroundChecker may zero
 * that direction while airborne, and MoveCharacter turns it into a force, while LateUpdate turns
 * the body toward the target. AttackTarget and TookHit are empty hooks for subclasses. KillingBlow
 * books rewards in GlobalProgress, fades the boss out and finishes the level two seconds later.
 */
using UnityEngine;
using System.Collections;

public class BossStateMachine : MonoBehaviour {

	#region VARIABLES

	public AudioClip[]			clipDying;
	protected AudioSource[] 	audioSourcesDying;
	public AudioClip[]			clipPortal;
	protected AudioSource[] 	audioSourcesPortal;
	
	[HideInInspector]
	public bool					dead;
	public float				goldValue;
	public float				experienceValue;
	public float				movementSpeed;
	public float				actionRange;
	
	public Animation			shadowAnimation;
	
	// Components
	protected Transform 		myTransform;
	protected Rigidbody			myRigidbody;
	protected CapsuleCollider 	myCollider;
	
	// References to other scripts
	private	BossAnimator		bossAnimator;
	private float				originalDrag;
	private StatusHandler		statusHandler;
	private BossEnemyFinder		enemyFinder;
	protected GroundChecker		groundChecker;
	
	// AI
	protected Vector3			movementDirection;
	protected Vector3			facingDirection;
	protected Transform 		targetTransform;
	protected HealthHandler		targetHealthHandler;
	/// <summary>
	/// Set when a search starts and cleared only when AssignTarget receives a real enemy, so
	/// FixedUpdate starts a single search chain at a time.
	/// </summary>
	protected bool				lookingForTarget;
	protected bool				moving;
	protected bool				falling;
	protected Vector3			distanceToTarget;
	protected float				squareMagnitude;
	private Vector3				deltaVelocity;
	[HideInInspector]
	public bool					lockRotation;
	protected bool				characterBusy;
	
	// Fade In/Out
	public GameObject			regularRenderer;
	public GameObject			dissolvingRenderer;
	public UISprite[]			shadowSprite;
	private Material			dissolvingMaterial;
	protected bool				readyToStart;
	/// <summary>
	/// Fade progress from 0 (hidden) to 1 (shown); both fade loops set the shader slice amount to 1
	/// minus this value.
	/// </summary>
	private float				dissolvingPercent;
	private int					originalLayer;
	/// <summary>
	/// Copied to the finder's radius in Awake, so later changes to this field do not reach the
	/// finder.
	/// </summary>
	public float				sightRange = 900;
	private string				dissolvingParameter = "_SliceAmount";

	#endregion


	#region PROPERTIES

	public Transform TargetTransform {
		get { return targetTransform; }
		set { targetTransform = value; }
	}

	public HealthHandler TargetHealthHandler {
		get { return targetHealthHandler; }
		set { targetHealthHandler = value; }
	}

	public bool Moving {
		get { return moving; }
		set { moving = value; }
	}
	
	public bool Falling {
		get { return falling; }
		set { falling = value; }
	}
	
	public bool CharacterBusy {
		get { return characterBusy; }
		set { characterBusy = value; }
	}

	#endregion
	
	#region INITIALIZATION

	/// <summary>
	/// The cast requires the collider to be a CapsuleCollider. Gravity stays off, shadows stay
	/// transparent and the object stays on layer 16 until StartFadeIn finishes and restores
	/// originalLayer.
	/// </summary>
	protected virtual void Awake () {
		myTransform = transform;
		myRigidbody = rigidbody;
		myCollider = (CapsuleCollider)collider;
		originalDrag = myRigidbody.drag;
		
		bossAnimator = GetComponent<BossAnimator>();
		statusHandler = GetComponent<StatusHandler>();
		
		enemyFinder = GetComponentInChildren<BossEnemyFinder>();
		enemyFinder.BossSM = this;
		enemyFinder.TotalRange = sightRange;
		
		groundChecker = GetComponentInChildren<GroundChecker>();
		dissolvingMaterial = dissolvingRenderer.renderer.material;
		originalLayer = gameObject.layer;
		
		// Attach portal sound and listener
		audioSourcesPortal = audioSourcesPortal.AttachAudioSources(clipPortal, myTransform);
		audioSourcesPortal[0].gameObject.AddComponent<SFXListener>();
		myRigidbody.useGravity = false;
		
		for(int i = 0; i < shadowSprite.Length; i++){
			shadowSprite[i].alpha = 0;	
		}
		gameObject.layer = 16;
		
		// Attach dying sound and listener
		audioSourcesDying = audioSourcesDying.AttachAudioSources(clipDying, myTransform);
		audioSourcesDying[0].gameObject.AddComponent<SFXListener>();
	}
	
	void OnEnable () {
		GlobalProgress.monstersAlive++;
		
		regularRenderer.SetActive(false);
		dissolvingRenderer.SetActive(false);
	}

	/// <summary>
	/// KillingBlow already counted a dead boss down, so the deactivation at the end of StartFadeOut
	/// does not subtract it a second time.
	/// </summary>
	void OnDisable () {
		if (!dead)
			GlobalProgress.monstersAlive--;
	}
	
	void PreFadeIn () {
		// Play fading in sound
		audioSourcesPortal.PlayClip();
	}
	
	/// <summary>
	/// At 0.2 per second the fade takes about 5 s; at 50 fps each frame adds 0.004, which is about
	/// 250 frames. FixedUpdate stays idle until readyToStart is set at the end.
	/// </summary>
	protected virtual IEnumerator StartFadeIn () {
		dissolvingMaterial.SetFloat(dissolvingParameter, 1);
		dissolvingRenderer.SetActive(true);
		
		while (dissolvingPercent < 1) {
			dissolvingPercent += Time.deltaTime * 0.2f;
			dissolvingMaterial.SetFloat(dissolvingParameter, 1 - dissolvingPercent);
			for (int i = 0; i < shadowSprite.Length; i++) {
				shadowSprite[i].alpha = dissolvingPercent;
			}
			yield return new WaitForEndOfFrame();
		}
		
		dissolvingRenderer.SetActive(false);
		regularRenderer.SetActive(true);
		myRigidbody.useGravity = true;
		readyToStart = true;
		gameObject.layer = originalLayer;
	}
	
	/// <summary>
	/// After a 2 s pause this reverses StartFadeIn from the current percent, then deactivates the
	/// object.
	/// </summary>
	protected IEnumerator StartFadeOut () {
		// Wait before fading out
		yield return new WaitForSeconds(2);
		
		dissolvingRenderer.SetActive(true);
		regularRenderer.SetActive(false);
		
		while (dissolvingPercent > 0) {
			dissolvingPercent -= Time.deltaTime * 0.2f;
			dissolvingMaterial.SetFloat(dissolvingParameter, 1 - dissolvingPercent);
			for (int i = 0; i < shadowSprite.Length; i++) {
				shadowSprite[i].alpha = dissolvingPercent;
			}
			yield return new WaitForEndOfFrame();
		}
		gameObject.SetActive(false);
	}
	
	#endregion


	#region AI

	protected virtual void FixedUpdate () {
		if (!readyToStart)
			return;
		
		if (dead)
			return;
		
		if (!characterBusy) {
			// Check what is happening...
			if (targetTransform != null) { // There is an enemy assigned to this character
				if (targetHealthHandler.Health > 0) { // Enemy is alive
					distanceToTarget = targetTransform.position - myTransform.position;
					squareMagnitude = distanceToTarget.sqrMagnitude;
					
					// Squared lengths are compared to avoid a square root. With actionRange 3 the
					// limit is 9, so a target 4 units away (16) is still chased.
					if (squareMagnitude > actionRange * actionRange) { // Enemy is too far away, walk toward it
						movementDirection = distanceToTarget;
						movementDirection.y = 0;
						movementDirection.Normalize();
						moving = true;
					}
					else { // Enemy is close
						movementDirection = Vector3.zero;
						moving = false;
						
						// Enemy is close, attack if facing it
						if (Vector3.Dot(myTransform.forward, facingDirection) > 0.9f) {
							// facingDirection is set by LookToTarget in LateUpdate. A dot product
							// above 0.9 between unit vectors means the two directions are within
							// about 26 degrees.
							AttackTarget();
						}
					}
				}
				else { // Enemy is dead, look for a new one
					movementDirection = Vector3.zero;
					moving = false;
					// Clearing the target sends the next step into the search branch.
					targetTransform = null;
					targetHealthHandler = null;
				}
			}
			else { // There is no enemy assigned to this character, find a new one
				if (!lookingForTarget) {
					lookingForTarget = true;
					enemyFinder.FindEnemies();
				}
				movementDirection = Vector3.zero;
				moving = false;
			}
		} 
		else {
			movementDirection = Vector3.zero;
			moving = false;
		}
		
		// After the chase, so that the zero direction it sets in the air is not overwritten.
		GroundChecker();

		MoveCharacter();
	}
	
	protected virtual void LateUpdate () {
		if (dead)
			return;
		
		// Make sure character is looking towards a valid enemy
		if (targetTransform != null && !lockRotation) {
			LookToTarget();
		}
	}

	/// <summary>
	/// The applied force is the desired velocity minus the current one. For example, direction
	/// (1,0,0), speed 4, slowIntensity 1 and velocity (1,0,0) give a force of (3,0,0).
	/// </summary>
	protected void MoveCharacter () {
		deltaVelocity = movementDirection * movementSpeed * statusHandler.slowIntensity;
		myRigidbody.AddForce(deltaVelocity - myRigidbody.velocity);
	}
	
	/// <summary>
	/// When the target is straight above or below, the flattened vector normalizes to zero, so
	/// facingDirection becomes the current forward and the attack check passes. Otherwise forward
	/// moves halfway toward the target on each call.
	/// </summary>
	protected void LookToTarget () {
		facingDirection = targetTransform.position - myTransform.position;
		facingDirection.y = 0;
		facingDirection.Normalize();
		if (facingDirection == Vector3.zero){
			facingDirection = myTransform.forward;
		} else {
			myTransform.forward = Vector3.Lerp(myTransform.forward, facingDirection, 0.5f);
		}
	}
	
	/// <summary>
	/// A null enemy means waiting 2 s and searching again while lookingForTarget stays true, so
	/// retries repeat every 2 s until a player comes into range.
	/// </summary>
	public IEnumerator AssignTarget (Transform enemy) {
		if (enemy != null) {
			targetTransform = enemy;
			targetHealthHandler = targetTransform.GetComponent<HealthHandler>();
			lookingForTarget = false;
		}
		else {
			yield return new WaitForSeconds(2);
			enemyFinder.FindEnemies();
		}
	}
	
	public void RemoveTarget () {
		if (targetTransform != null)
			targetTransform = null;
		if (targetHealthHandler != null)
			targetHealthHandler = null;
	}

	protected virtual void AttackTarget () {}
	/// <summary>
	/// While busy, FixedUpdate holds the boss still and skips both the chase and the attack.
	/// </summary>
	public virtual IEnumerator CharacterInAction (float waitTime) {
		characterBusy = true;
		yield return new WaitForSeconds(waitTime);
		characterBusy = false;
	}
	
	#endregion


	#region COMBAT

	public virtual void TookHit (bool stagger) {}

	/// <summary>
	/// Coroutines running on this component are stopped first, and the fade-out and level finish
	/// are started after that. Disabling the collider and making the body kinematic remove the boss
	/// from physics.
	/// </summary>
	public virtual void KillingBlow () {
		StopAllCoroutines();
		
		//Play death sound
		audioSourcesDying.PlayClip();
			
		shadowAnimation.Play("ShadowAnim");
		StartCoroutine(bossAnimator.PlayDeath());
		myCollider.enabled = false;
		myRigidbody.useGravity = false;
		myRigidbody.isKinematic = true;
		dead = true;
		GlobalProgress.monstersAlive--;
		GlobalProgress.monstersKilled++;
		GlobalProgress.goldToReceive += goldValue;
		GlobalProgress.xpToReceive += experienceValue;
		StartCoroutine(StartFadeOut());

		// Finish level game
		StartCoroutine(FinishLevel());
	}
	
	IEnumerator FinishLevel () {
		yield return new WaitForSeconds(2);
		
		LFHandler.Instance.FinishLevel(true);
	}
	
	#endregion
	
	
	
	#region AI HELPERS

	// Check if is grounded/falling
	void GroundChecker () {
		// The boss counts as falling when it drops faster than 1 unit per second. When it is off
		// the ground, drag is cleared and movement is zeroed; on landing, the original drag
		// returns.
		if (myRigidbody.velocity.y < -1.0f) {
			falling = true;
		} else {
			falling = false;
			if (!groundChecker.grounded) {
				if (myRigidbody.drag != 0)
					myRigidbody.drag = 0;
				movementDirection = Vector3.zero;
			}
			else {
				if (myRigidbody.drag != originalDrag)
					myRigidbody.drag = originalDrag;
			}
		}
	}
	
	#endregion
}
