/*
 * Drives the character's rigidbody from InputMovementController in FixedUpdate and turns the body
 * toward its travel direction. In LateUpdate it aims facingTransform and movingTransform at
 * facingPoint and records a coarse facingDirection. CheckGround ties movement to GroundChecker and
 * CharacterStatusHandler, toggling the shadow and drag as the character lands or falls. The
 * transforms, rigidbody, status handler and shadow arrive through setters and must be set before
 * the first physics step.
 */
using UnityEngine;

public class CharacterMover : MonoBehaviour {

	//referencia
	private Vector3 movementDirection;

	//parametro
	private bool moving, falling;
	/// <summary>
	/// Multiplies the angle between forward and the travel direction to give the yaw angular
	/// velocity, so larger misalignment turns faster.
	/// </summary>
	private float turningSmoothing = 0.3f;

	private GameObject shadow;

	public bool Moving {
		get { return moving; }
	}
	public bool Falling {
		get { return falling; }
	}
	public GameObject Shadow {
		set { shadow = value; }
	}

	//stats
	private float movementSpeed;

	public float MovementSpeed {
		get {
			return movementSpeed;
		}
		set {
			movementSpeed = value;
		}
	}

	//other
	private CharacterStatusHandler statusHandler;
	public CharacterStatusHandler StatusHandlerComp { set { statusHandler = value; } }

	private Transform facingTransform;
	private Transform movingTransform;
	private Vector3 facingPoint;
	private int facingDirection; //0: fw | 1: left | 2: back | 3: right
	public Transform FacingTransform {
		get { 
			return facingTransform;
		} 
		set {
			facingTransform = value;
		} 
	}
	public Transform MovingTransform {
		get {
			return movingTransform;
		}
		set {
			movingTransform = value;
		}
	}
	public Vector3 FacingPoint { set { facingPoint = value; } }
	public int FacingDirection { 
		get {
			return facingDirection;
		} 
		set {
			facingDirection = value;
		}
	}

	private Transform myTransform;
	protected Rigidbody myRigidbody;
	private GroundChecker groundChecker;

	public Transform MyTransform { set { myTransform = value; } }
	public Rigidbody MyRigidbody { set { myRigidbody = value; } }

	private float originalDrag;

	void Awake() {
		groundChecker = GetComponentInChildren<GroundChecker>();

		movementDirection = Vector3.zero;
	}

	/// <summary>
	/// Caches the inspector drag so CheckGround can restore it after a fall; MyRigidbody must be
	/// assigned before this runs.
	/// </summary>
	void Start () {
		originalDrag = myRigidbody.drag;
	}
	
	protected virtual void FixedUpdate () {
		if(GlobalProgress.levelFinished == false) {
			// While airborne or dashing no input is read and no force applied, and moving keeps
			// its last value.
			if(CheckGround() == true){
				movementDirection.x = InputMovementController.Instance.movementDirectionX;
				movementDirection.z = InputMovementController.Instance.movementDirectionY;
				
				// Force is the gap between wanted and current velocity: input x 1, speed 5 and
				// slowIntensity 0.5 give target x 2.5; at current x 1 the push is 1.5, shrinking
				// as speed approaches the target.
				Vector3 targetVelocity = movementDirection * movementSpeed * statusHandler.slowIntensity;
				Vector3 deltaVelocity = targetVelocity - myRigidbody.velocity;
				
				myRigidbody.AddForce(deltaVelocity);

				//arah body character selalu mengikuti arah pergerakannya setelah character bisa bergerak, begitu movement direction Vector3.zero, maka arah body akan berhenti diposisi terakhir sebelum movement direction Vector3.zero
				if(movementDirection == Vector3.zero) {
					moving = false;
				}else{
					moving = true;
				}
			}

			// With no input the heading becomes the current forward, so the turning angle below is
			// zero and the body stops rotating.
			if(moving == false){
				movementDirection = myTransform.forward; // <- agar pas awal game gak langsung -90degree
			}

			// Angle from forward to the travel direction around world up, scaled into an angular
			// velocity each physics step.
			float forwardAngle = GlobalFormulas.AngleAroundAxis(myTransform.forward, movementDirection, Vector3.up);
			myRigidbody.angularVelocity = Vector3.up * forwardAngle * turningSmoothing;
		}else{
			// After the level ends, input, force and turning all stop.
			moving = false;
		}
	}

	/// <summary>
	/// A zero facingPoint means there is no aim point; the transforms then ease back to their rest
	/// rotations.
	/// </summary>
	private void LateUpdate() {
		if(facingPoint != Vector3.zero) {
			if(moving) {
				if(statusHandler.bladestorming == false) {
					// Flattening the point to the transform's height keeps the look rotation to
					// yaw only.
					facingPoint.y = facingTransform.position.y;
					Quaternion targetFacingRotation = Quaternion.LookRotation(facingPoint - facingTransform.position, myTransform.up);
					facingTransform.rotation = Quaternion.Euler(facingTransform.eulerAngles.x, targetFacingRotation.eulerAngles.y, facingTransform.eulerAngles.z);
					
					float dotFace = Vector3.Dot(myTransform.forward, facingTransform.forward);
					// A dot above 0.3 (within about 73 degrees) counts as forward and at or below
					// -0.3 as back. In the band between, the cross product's y must exceed 0.9 in
					// size; otherwise facingDirection and movingTransform are left unchanged.
					if(dotFace > 0.3f){
						facingDirection = 0; //fw
						// Each lerp moves 10 percent of the way per frame, so the lower part turns
						// gradually and faster at higher frame rates.
						movingTransform.localRotation = Quaternion.Lerp(movingTransform.localRotation, Quaternion.Euler(0, 0, 0), 0.1f);
					}else if(dotFace <= 0.3f && dotFace > -0.3f){
						float crossFace = Vector3.Cross(myTransform.forward, facingTransform.forward).y;
						if(crossFace > 0.9f){
							facingDirection = 1; //left
							movingTransform.localRotation = Quaternion.Lerp(movingTransform.localRotation, Quaternion.Euler(0, 270, 0), 0.1f);
						}else if(crossFace < -0.9f){
							facingDirection = 3; //right
							movingTransform.localRotation = Quaternion.Lerp(movingTransform.localRotation, Quaternion.Euler(0, 90, 0), 0.1f);
						}
					}else if(dotFace <= -0.3f){
						facingDirection = 2; //back
						movingTransform.localRotation = Quaternion.Lerp(movingTransform.localRotation, Quaternion.Euler(0, 180, 0), 0.1f);
					}
				}
			}else{
				// Standing still, movingTransform itself turns to the aim point, while
				// facingTransform eases back to its local rest rotation (270, 90, 0).
				facingPoint.y = facingTransform.position.y;
				Quaternion targetFacingRotation = Quaternion.LookRotation(facingPoint - movingTransform.position, myTransform.up);
				movingTransform.rotation = Quaternion.Euler(movingTransform.eulerAngles.x, targetFacingRotation.eulerAngles.y, movingTransform.eulerAngles.z);
				facingTransform.localRotation = Quaternion.Lerp(facingTransform.localRotation, Quaternion.Euler(270, 90, 0), 0.1f);
			}
		}else{
			if(moving){
				movingTransform.localRotation = Quaternion.Lerp(movingTransform.localRotation, Quaternion.Euler(0, 0, 0), 0.1f);
			}
			facingTransform.localRotation = Quaternion.Lerp(facingTransform.localRotation, Quaternion.Euler(270, 90, 0), 0.1f);
		}
	}

	/// <summary>
	/// Returns false while dashing without touching shadow, drag or falling. Otherwise it follows
	/// groundChecker.grounded, showing the shadow and restoring the cached drag on ground and
	/// hiding the shadow and setting falling in the air.
	/// </summary>
	protected bool CheckGround() {
		if(statusHandler.dashing == false){
			if(groundChecker.grounded == true){
				shadow.SetActive(true);

				if(myRigidbody.drag != originalDrag){
					myRigidbody.drag = originalDrag;
				}

				falling = false;

				return true;
			}else{
				shadow.SetActive(false);

				if(myRigidbody.drag != 0f){ myRigidbody.drag = 0f; } //jika dalam kondisi terjun, agar merasa ringan, nilai drag di 0kan

				falling = true;
				return false;
			}
		}else{
			return false;
		}
	}

}
