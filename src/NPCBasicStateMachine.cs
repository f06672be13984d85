using System.Collections;
using UnityEngine;

/// <summary>
/// The standard state machine that controls which actions a npc will take at any given moment.
/// </summary>
public class NPCBasicStateMachine : MonoBehaviour
{
    /// <summary>
    /// The attack range that is need to start attacking
    /// </summary>
	public float attackRange;
    [HideInInspector]
    public bool dead;
    /// <summary>
    /// An audiosource used when this npc is killed
    /// </summary>
    protected AudioSource[] audioSourcesDying;
    /// <summary>
    /// The audio clips played when killed
    /// </summary>
    public AudioClip[] clipDying;
    /// <summary>
    /// A modifer to the attack range depending on the transform scale. 
    /// </summary>
    private float attackRangeMod;
    /// <summary>
    /// Is this NPC trying to move?
    /// </summary>
    /// <value><c>true</c> if moving; otherwise, <c>false</c>.</value>
    public bool Moving
    {
        get { return moving; }
    }
    /// <summary>
    /// The animations to be played when killed
    /// </summary>
    public Animation shadowAnimation;
    /// <summary>
    /// Is this npc looking for an enemy?
    /// </summary>
    protected bool lookingForTarget;
    /// <summary>
    /// The capsule collider of this object
    /// </summary>
    protected CapsuleCollider myCollider;
    /// <summary>
    /// A reference to this object's rigidbodys transform component
    /// </summary>
    protected Transform myTransform;
    /// <summary>
    /// The target's transform.
    /// </summary>
    protected Transform targetTransform;
    /// <summary>
    /// This is a reference to the player
    /// </summary>
    protected Transform playerTransform;
    /// <summary>
    /// The basics animations that are used
    /// </summary>
    private NPCBasicAnimator basicAnimator;
    /// <summary>
    /// Is this NPC on the ground?
    /// </summary>
    private bool grounded;
    /// <summary>
    /// A vector that stores the distance from this npc to the main character
    /// </summary>
    private Vector3 distanceToPlayer;
    /// <summary>
    /// A vector that stores the distance from this npc to the main target
    /// </summary>
    private Vector3 distanceToTarget;
    /// <summary>
    /// A vector to store the delta velocity of this moving npc
    /// </summary>
    private Vector3 deltaVelocity;
    /// <summary>
    /// The direction this npc is facing before moving is calculated
    /// </summary>
    private Vector3 facingDirection;
    /// <summary>
    /// The direction this npc will be moving
    /// </summary>
    private Vector3 movementDirection;
    /// <summary>
    /// A reference to this rigidbody
    /// </summary>
    private Rigidbody myRigidbody;
    /// <summary>
    /// An instance of the groundchecker class, which performs a basic grounded check
    /// </summary>
    private GroundChecker groundChecker;
    /// <summary>
    /// An instance of the NPCEnemyFinder class, used to look for players around
    /// </summary>
    private NPCEnemyFinder enemyFinder;
    /// <summary>
    /// Is this npc moving?
    /// </summary>
    private bool moving;
    /// <summary>
    /// Is this npc doing an action?
    /// </summary>
    private bool characterBusy;
    /// <summary>
    /// Is this npc retreating to the player?
    /// </summary>
    private bool retreatingToPlayer;
    /// <summary>
    /// The original drag of this npc's rigidbody
    /// </summary>
    private float originalDrag;
    /// <summary>
    /// The movement speed of this npc
    /// </summary>
    public float movementSpeed = 5500;
    /// <summary>
    /// The minimum distance from player for this npc
    /// </summary>
    public float minDistanceToPlayer = 10;
    /// <summary>
    /// The maximum distance for this npc to find players
    /// </summary>
    public float sightRange = 30;
    /// <summary>
    /// The amount of cooldown in between attacks
    /// </summary>
    public float attackCooldown = 1;
    /// <summary>
    /// An instance of the health handler for its target
    /// </summary>
    protected HealthHandler targetHealthHandler;
    /// <summary>
    /// A reference to this npc's status handler
    /// </summary>
    private StatusHandler statusHandler;
    /// <summary>
    /// All setup functions that need to run before other scripts are run
    /// </summary>
    protected virtual void Awake()
    {
        // Cache components once. The cast throws if this object's collider is not a
        // CapsuleCollider.
        myTransform = transform;
        myRigidbody = rigidbody;
        myCollider = (CapsuleCollider)collider;

        // Kept so GroundChecker can restore the drag after zeroing it while airborne.
        originalDrag = myRigidbody.drag;

        basicAnimator = GetComponent<NPCBasicAnimator>();
        groundChecker = GetComponentInChildren<GroundChecker>();
        statusHandler = GetComponent<StatusHandler>();

        enemyFinder = GetComponentInChildren<NPCEnemyFinder>();
        // The finder gets its back-reference and range here, before FixedUpdate first calls
        // FindEnemies.
        enemyFinder.BasicSM = this;
        enemyFinder.TotalRange = sightRange;

        // The next line reads element 0, so this must return at least one source.
        audioSourcesDying = AudioSourceExtension.AttachAudioSources(audioSourcesDying, clipDying, myTransform);

        audioSourcesDying[0].gameObject.AddComponent<SFXListener>();
    }

    /// <summary>
    /// Setup the player character
    /// </summary>
    private void Start()
    {
        // Done in Start rather than Awake because CharacterHandler sets its Instance in its own
        // Awake, which runs before any Start for objects loaded together.
        playerTransform = CharacterHandler.Instance.transform;
        PlayerStats.activeCharacters.Add(this.gameObject);
    }
    /// <summary>
    /// All physics-related functions that need to run here
    /// </summary>
    protected virtual void FixedUpdate()
    {
        if (dead)
        {
            return;
        }

        // Runs every physics step, even when busy, so drag follows the grounded state. While
        // airborne no movement force is applied at all.
        GroundChecker();

        if (!grounded)
        {
            return;
        }
        if (!characterBusy)
        {
            if (targetTransform != null)
            {
                // Assumes targetHealthHandler is set whenever targetTransform is. AssignTarget
                // sets both together, so a target without a HealthHandler would throw here.
                if (targetHealthHandler.Health > 0)
                {
                    distanceToTarget = targetTransform.position - myTransform.position;

                    // Squared distances avoid a square root. Example: attackRange 2 and a target 3
                    // units deep give mod 1.5, so the NPC stops within 3.5 (squared 12.25).
                    if (distanceToTarget.sqrMagnitude > (attackRange + attackRangeMod) * (attackRange + attackRangeMod))
                    {
                        movementDirection = distanceToTarget;
                        // Height is dropped so the NPC only moves on the ground plane. The
                        // normalized result is then scaled by movementSpeed.
                        movementDirection.y = 0;
                        movementDirection.Normalize();

                        moving = true;
                    }
                    else
                    {
                        movementDirection = Vector3.zero;
                        moving = false;
                        //attacked
                        if (Vector3.Dot(myTransform.forward, facingDirection) > 0.9f)
                        {
                            AttackTarget();
                        }
                    }

                }
                else
                {
                    // The dead target is dropped. lookingForTarget was cleared in AssignTarget, so
                    // the next step starts a new search unless the NPC is retreating.
                    movementDirection = Vector3.zero;
                    moving = false;
                    targetTransform = null;
                    targetHealthHandler = null;
                }
            }
            else
            {
                // This guard keeps FindEnemies from running every physics step. The flag is
                // cleared only when AssignTarget receives a non-null enemy.
                if (!lookingForTarget && !retreatingToPlayer)
                {
                    lookingForTarget = true;
                    enemyFinder.FindEnemies();
                }

                // distanceToTarget now holds the offset to the player, so LookToTarget turns the
                // NPC toward the player while it follows.
                distanceToTarget = playerTransform.position - myTransform.position;

                // The NPC follows until it is within minDistanceToPlayer. Arriving ends a retreat,
                // which allows target searches again.
                if (distanceToTarget.sqrMagnitude > minDistanceToPlayer * minDistanceToPlayer)
                {
                    movementDirection = distanceToTarget;
                    movementDirection.y = 0;
                    movementDirection.Normalize();

                    moving = true;
                }
                else
                {
                    movementDirection = Vector3.zero;
                    retreatingToPlayer = false;
                    moving = false;
                }
            }
            
        }
        else
        {
            movementDirection = Vector3.zero;
            moving = false;
        }


        // Also runs when movementDirection is zero. The force then equals minus the velocity,
        // which brakes the NPC.
        MoveCharacter();
    }
    /// <summary>
    /// All functions that need to be ran after the object has been moved
    /// </summary>
    private void LateUpdate()
    {
        if (dead)
        {
            return;
        }

        LookToTarget();
    }
    /// <summary>
    /// Moves the character.
    /// </summary>
    private void MoveCharacter()
    {
        // The desired velocity is scaled by slowIntensity. Example: 5500 at intensity 0.5 gives
        // 2750 along the direction.
        deltaVelocity = movementDirection * movementSpeed * statusHandler.slowIntensity;

        // Pushes the velocity toward deltaVelocity. In the default Force mode the correction is
        // divided by mass.
        myRigidbody.AddForce(deltaVelocity - myRigidbody.velocity);
    }
    /// <summary>
    /// Looks at target
    /// </summary>
    private void LookToTarget()
    {
        facingDirection = distanceToTarget;
        facingDirection.y = 0;
        facingDirection.Normalize();

        // Normalizing a zero offset gives zero. In that case the current forward is kept, so the
        // attack dot check still has a unit vector.
        if (facingDirection == Vector3.zero)
        {
            facingDirection = myTransform.forward;
        }
        else
        {
            // Each frame turns 10% of the remaining gap, so the turn rate depends on frame rate.
            myTransform.forward = Vector3.Lerp(myTransform.forward, facingDirection, 0.1f);
        }

    }
    /// <summary>
    /// Assigns target
    /// </summary>
    /// <param name="enemy">Enemy.</param>
    public IEnumerator AssignTarget(Transform enemy)
    {
        // This is a coroutine and must be started with StartCoroutine. A null enemy retries the
        // search after 2 seconds, and lookingForTarget stays true meanwhile.
        if (enemy != null)
        {
            targetTransform = enemy;
            targetHealthHandler = targetTransform.GetComponent<HealthHandler>();

            // Half the enemy's world-space bounds depth is added to attackRange, so larger enemies
            // are attacked from their edge.
            attackRangeMod = enemy.collider.bounds.size.z * 0.5f;
            lookingForTarget = false;
        }
        else
        {
            yield return new WaitForSeconds(2);
            enemyFinder.FindEnemies();
        }
    }
    /// <summary>
    /// Removes the target.
    /// </summary>
    public void RemoveTarget()
    {
        if (targetTransform != null)
        {
            targetTransform = null;
        }

        if (targetHealthHandler != null)
        {
            targetHealthHandler = null;
        }
    }
    /// <summary>
    /// Sees if the character is on the ground and visually acts accordingly
    /// </summary>
    private void GroundChecker()
    {
        if (!groundChecker.grounded)
        {
            grounded = false;
            if (myRigidbody.drag != 0)
            {
                myRigidbody.drag = 0;
            }
        }
        else
        {
            grounded = true;
            if (myRigidbody.drag != originalDrag)
            {
                myRigidbody.drag = originalDrag;
            }
        }
    }
    /// <summary>
    /// Attacks the target.
    /// This functions content is determined by the inherited classes
    /// </summary>
    protected virtual void AttackTarget()
    {

    }
    /// <summary>
    /// A cooldown for the npcs attacks
    /// </summary>
    /// <returns>The in action.</returns>
    /// <param name="waitTime">Wait time.</param>
    public virtual IEnumerator CharacterInAction(float waitTime)
    {
        // The NPC stays busy for waitTime seconds. If two of these run at once, the first to
        // finish clears the flag.
        characterBusy = true;
        yield return new WaitForSeconds(waitTime);

        characterBusy = false;
    }
    /// <summary>
    /// Retreats to player.
    /// </summary>
    /// <param name="ignoreDistance">If set to <c>true</c> ignore distance.</param>
    protected void RetreatToPlayer(bool ignoreDistance = false)
    {
        // Without ignoreDistance, the NPC only retreats when farther than minDistanceToPlayer.
        // Otherwise it keeps its target.
        if (!ignoreDistance)
        {
            if ((playerTransform.position - myTransform.position).sqrMagnitude > minDistanceToPlayer * minDistanceToPlayer)
            {
                retreatingToPlayer = true;
                targetTransform = null;
                targetHealthHandler = null;
            }
        }
        else
        {
            retreatingToPlayer = true;
            targetTransform = null;
            targetHealthHandler = null;
        }
    }
    /// <summary>
    /// When this npc's health reaches 0
    /// </summary>
    public virtual void KillingBlow()
    {
        // Pending cooldown and retarget coroutines are stopped so they cannot resume after death.
        // Setting dead makes FixedUpdate and LateUpdate skip from now on.
        StopAllCoroutines();

        basicAnimator.PlayDeath();

        shadowAnimation.Play();

        gameObject.layer = 16;

        AudioSourceExtension.PlayClip(audioSourcesDying);

        dead = true;
    }
}
