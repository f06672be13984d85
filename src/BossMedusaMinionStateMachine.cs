/*
 * Drives one summoned Medusa minion. After a dissolve fade-in it walks toward its target, which
 * BossMedusaStateMachine sets to the boss, while a line renderer links it to one of the boss's
 * spawn particle systems. Once within actionRange and facing the target, it triggers the boss's
 * explosion and kills itself through its own HealthHandler; it does the same if the target is gone
 * or dead. KillingBlow stops the ray, plays the death sound and animation, and dissolves the
 * minion out before deactivating it. GlobalProgress.monstersAlive goes up on enable and down in
 * KillingBlow, or in OnDisable if the minion is not dead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossMedusaMinionStateMachine : MonoBehaviour {	
	private BossMedusaStateMachine bossSM;
	
	public AudioClip clipSpawning;
	private AudioSource[] clipSpawningAS;
	public AudioClip[] clipDying;
	protected AudioSource[] audioSourcesDying;
	public AudioClip clipRay;
	private AudioSource[] clipRayAS;
	
	[HideInInspector] public bool dead = false;
	
	public float movementSpeed;	
	public float actionRange;
	
	public Animation shadowAnimation;
	public LineRenderer lineRenderer;
	
	protected Transform myTransform;
	private Rigidbody myRigidbody;
	protected CapsuleCollider myCollider;
	private BossMedusaMinionAnimator minionAnimator;
	private GroundChecker groundChecker;
	float originalDrag;
	private StatusHandler statusHandler;
	
	private Vector3 movementDirection;
	private Vector3 facingDirection;
	protected Transform targetTransform;
	protected HealthHandler targetHealthHandler;
	
	protected bool moving;
	protected bool falling;
	
	protected Vector3 distanceToTarget;
	protected float squareMagnitude;		
	private Vector3 deltaVelocity;	
	protected bool characterBusy = false;
	
	public GameObject regularRenderer;
	public GameObject dissolvingRenderer;
	private Material dissolvingMaterial;
	private string dissolvingParameter = "_SliceAmount";	
	public UISprite[] shadowSprite;
	/// <summary>
	/// Stays false until the fade-in finishes; FixedUpdate does nothing before then.
	/// </summary>
	private bool readyToStart = false;
	/// <summary>
	/// Shared by both fades: the fade-out counts down from the value the fade-in left, at or above
	/// 1.
	/// </summary>
	private float dissolvingPercent;
	
	private int originalLayer;
	
	public BossMedusaStateMachine BossSM{
		set{ bossSM = value; }
	}
	
	public Transform TargetTransform{
		get{ return targetTransform; }
		set{ targetTransform = value; }
	}
	
	public HealthHandler TargetHealthHandler{
		get{ return targetHealthHandler; }
		set{ targetHealthHandler = value; }
	}
	
	public bool Moving{
		get{ return moving; }
		set{ moving = value; }
	}
	
	public bool Falling{
		get{ return falling; }
		set{ falling = value; }
	}
	
	public bool CharacterBusy{
		get{ return characterBusy; }
		set{ characterBusy = value; }		
	}
	
	protected virtual void Awake () {
		myTransform = base.transform;
		myRigidbody = base.rigidbody;
		// The collider must be a CapsuleCollider or this cast throws.
		myCollider = (CapsuleCollider)base.collider;
		originalDrag = myRigidbody.drag;
		minionAnimator = GetComponent<BossMedusaMinionAnimator>();
		groundChecker = base.GetComponentInChildren<GroundChecker>();
		statusHandler = GetComponent<StatusHandler>();
		
		audioSourcesDying = AudioSourceExtension.AttachAudioSources(audioSourcesDying, clipDying, myTransform, 1);
		audioSourcesDying[0].gameObject.AddComponent<SFXListener>();
		clipSpawningAS = AudioSourceExtension.AttachAudioSources(clipSpawningAS, clipSpawning, myTransform, 1, false);
		clipSpawningAS[0].gameObject.AddComponent<SFXListener>();
		clipRayAS = AudioSourceExtension.AttachAudioSources(clipRayAS, clipRay, myTransform, 1, true);
		clipRayAS[0].gameObject.AddComponent<SFXListener>();
		
		dissolvingMaterial = dissolvingRenderer.renderer.material;
		originalLayer = gameObject.layer;

		// Gravity stays off and the object sits on layer 16 until the fade-in ends, which turns
		// gravity on and restores the original layer.
		myRigidbody.useGravity = false;
		
		for(int i=0;i<shadowSprite.Length;i++){
			shadowSprite[i].alpha = 0;
		}
		
		gameObject.layer = 16;
	}
	
	protected virtual void OnEnable(){
		GlobalProgress.monstersAlive++;
		regularRenderer.SetActive(false);
		dissolvingRenderer.SetActive(false);
	}
	
	void OnDisable(){
		if(!dead){
			GlobalProgress.monstersAlive--;
		}
	}
	
	private IEnumerator StartFadeIn(){
		dissolvingMaterial.SetFloat (dissolvingParameter, 1);
		dissolvingRenderer.SetActive(true);
		
		while(dissolvingPercent < 1){
			// At 0.5 per second the fade-in takes about two seconds; the slice amount falls from 1
			// to 0 as the shadows fade in.
			dissolvingPercent += Time.deltaTime * 0.5f;
			dissolvingMaterial.SetFloat (dissolvingParameter, 1-dissolvingPercent);
			
			for(int i=0;i<shadowSprite.Length;i++){
				shadowSprite[i].alpha = dissolvingPercent;
			}				
			
			yield return new WaitForEndOfFrame();
		}
		
		dissolvingRenderer.SetActive(false);
		regularRenderer.SetActive(true);			
		myRigidbody.useGravity = true;
		readyToStart = true;
		AudioSourceExtension.PlayClip(clipSpawningAS);
		gameObject.layer = originalLayer;
	}
	
	private IEnumerator StartFadeOut () {
		// The two-second wait leaves time for the death animation; the dissolve then runs at 1 per
		// second.
		yield return new WaitForSeconds(2);
		
		dissolvingRenderer.SetActive(true);
		regularRenderer.SetActive(false);
		
		while(dissolvingPercent > 0f){
			dissolvingPercent -= Time.deltaTime * 1f;
			dissolvingMaterial.SetFloat (dissolvingParameter, 1-dissolvingPercent);
			
			for(int i=0;i<shadowSprite.Length;i++){
				shadowSprite[i].alpha = dissolvingPercent;
			}		
			
			yield return new WaitForEndOfFrame();
		}
		
		// Deactivating runs OnDisable, which skips the decrement because dead is already set.
		gameObject.SetActive(false);
	}		
	
	private void FixedUpdate () {
		if(!readyToStart) return;
		
		if(dead) return;
		
		// The ray and its sound start once, on the first step after the fade-in; KillingBlow turns
		// them off.
		if(!lineRenderer.enabled){
			AudioSourceExtension.PlayClip(clipRayAS);			
			lineRenderer.enabled = true;
		}		
		
		lineRenderer.SetPosition(0, myTransform.position);
		// Needs at least three spawn particle systems on the boss.
		lineRenderer.SetPosition(1, bossSM.spawnParticles[2].transform.position);
		
		if(!characterBusy){		
			if(targetTransform != null){				
				if(targetHealthHandler.Health > 0){
					distanceToTarget = targetTransform.position - myTransform.position;
					squareMagnitude = distanceToTarget.sqrMagnitude;			
			
					// Squared distances avoid a square root: an actionRange of 2 compares against
					// 4.
					if(squareMagnitude > actionRange*actionRange){									
						movementDirection = distanceToTarget;
						movementDirection.y = 0;
					 	movementDirection.Normalize();
				
						moving = true;
					}
					else{
						movementDirection = Vector3.zero;
						moving = false;
						
						// facingDirection comes from the previous LateUpdate; a dot above 0.9
						// means the minion faces within about 26 degrees of the target.
						if(Vector3.Dot(myTransform.forward, facingDirection) > 0.9f){
							AttackTarget();
						}
					}
				}
				else{
					Suicide();
				}				
			}
			else{
				Suicide();
			}
		}
		else{			
			movementDirection = Vector3.zero;
			moving = false;
		}
		
		// After the chase, so that the zero direction it sets in the air is not overwritten.
		GroundChecker();
		
		MoveCharacter();
	}
	
	protected virtual void LateUpdate () {
		if(dead) return;
		
		if(targetTransform != null){
			LookToTarget();
		}
	}
	
	private void MoveCharacter(){	
		// The force is the gap between the wanted and current velocity, so speed converges on the
		// wanted one; the wanted y is zero, so vertical speed is also pushed toward zero.
		deltaVelocity = movementDirection * movementSpeed * statusHandler.slowIntensity;
		myRigidbody.AddForce(deltaVelocity - myRigidbody.velocity);
	}
	
	private void LookToTarget(){
		facingDirection = distanceToTarget;
		facingDirection.y = 0;
		facingDirection.Normalize();
		
		// Normalize leaves zero when the flat offset is zero, and the current forward is kept
		// then; otherwise the turn covers 10% of the gap each frame.
		if(facingDirection == Vector3.zero){
			facingDirection = myTransform.forward;
		}
		else{
			myTransform.forward = Vector3.Lerp(myTransform.forward, facingDirection, 0.1f);
		}
	}
	
	private void GroundChecker(){
		// Falling means sinking faster than 1 unit per second. Drag drops to 0 off the ground and
		// returns to the original value on it.
		if(myRigidbody.velocity.y < -1){
			falling = true;
		}
		else{
			falling = false;
			
			if(!groundChecker.grounded){			
				if(myRigidbody.drag != 0)
					myRigidbody.drag = 0;
				movementDirection = Vector3.zero;
			}
			else{
				if(myRigidbody.drag != originalDrag)
					myRigidbody.drag = originalDrag;
			}
		}
	}
	
	protected virtual void AttackTarget(){		
		bossSM.TriggerExplosion();
		Suicide();
	}
	
	public virtual IEnumerator CharacterInAction(float waitTime){
		characterBusy = true;
		yield return new WaitForSeconds(waitTime);		
		characterBusy = false;
	}
	
	private void Suicide(){
		// Dies through its own HealthHandler, so the normal death path runs. Five times max health
		// kills it even with the lowest 0.9 damage roll, so it explodes only once.
		GetComponent<HealthHandler>().TakeDamage(GetComponent<HealthHandler>().MaxHealth * 5);
	}
	
	public virtual void KillingBlow () {
		// Stops the fade-in and any CharacterInAction wait before the death coroutines start on
		// this object.
		StopAllCoroutines();
		
		AudioSourceExtension.StopAllClips(clipRayAS);
		lineRenderer.enabled = false;		
		
		AudioSourceExtension.PlayClip(audioSourcesDying);
		shadowAnimation.Play();
		StartCoroutine(minionAnimator.PlayDeath());
		gameObject.layer = 16;
		dead = true;
		
		GlobalProgress.monstersAlive--;
		
		StartCoroutine(StartFadeOut());
	}
}
