/*
 * Drives one pooled chain-lightning projectile. After a skill sets its direction and enables it,
 * it flies under physics, and each hit on layer 11 or 23 damages the target, spends one tick and
 * raises the damage for the next hit. After a hit it looks for the nearest enemy within radius
 * that it has not hit yet, zeroes its velocity and steers its transform toward that enemy in a
 * coroutine until the next collision. Destruction ends the flight on the last tick, when no target
 * is left, when the followed target dies, on any other collision, or when it gets farther than
 * range from its last start or hit point. OnEnable resets the per-flight state so the object can
 * be reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChainlightningProjectileBehaviour : MissileProjectileTemplate
{
    public ParticleSystem particleContinuous;
    float particleContinuousER;
    public ParticleSystem particleConstant;
    float particleConstantER;
    public ParticleSystem particleTrail;
    float particleTrailER;

    public ParticleSystem[] particleExplosions;

    public AudioClip[] hitClip;
    AudioSource[] hitClipAS;

    public LayerMask layerEnemies;
    
    [HideInInspector]
    public int ticks;
    int remainingTicks;

    float currentDamage;

    Vector3 initialPos;

    bool destroyed;

    protected override void Awake()
    {
        base.Awake();

        targetsHit = new List<GameObject>();

        // Rates are cached so OnEnable can restore them, since Destruction sets all three to zero.
        particleContinuousER = particleContinuous.emissionRate;
        particleConstantER = particleConstant.emissionRate;
        particleTrailER = particleTrail.emissionRate;

        hitClipAS = AudioSourceExtension.AttachAudioSources(hitClipAS, hitClip, myTransform, 8);
        hitClipAS[0].gameObject.AddComponent<SFXListener>();

        // Pooled objects start inactive, and each launch comes from a later enable.
        gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Launches only once a direction has been set; with a zero direction the object is enabled
        // without moving or resetting its chain state.
        if (direction != Vector3.zero)
        {
            initialPos = myTransform.position;

            myCollider.enabled = true;
            myRigidbody.AddForce(direction * speed, ForceMode.VelocityChange);

            particleContinuous.emissionRate = particleContinuousER;
            particleConstant.emissionRate = particleConstantER;
            particleTrail.emissionRate = particleTrailER;

            // Chain state is reset per flight: no targets hit, base damage and the full tick
            // count.
            targetsHit.Clear();
            currentDamage = damage;

            remainingTicks = ticks;

            destroyed = false;

            StartCoroutine(CheckMaxDistance());
            
            // Cleared so that the first hit of this flight starts a new FollowTarget coroutine.
            following = false;
        }
    }

    IEnumerator CheckMaxDistance()
    {
        while (!destroyed)
        {
            // Squared distances avoid a square root, and because initialPos moves to each hit
            // point, range is measured from the latest hit rather than from the cast point.
            if ((myTransform.position - initialPos).sqrMagnitude > range * range)
            {
                // Plays the explosion that the next hit would have played, since a hit plays the
                // index after its decrement.
                particleExplosions[remainingTicks-1].Play(true);
                Destruction();
            }

            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Per-flight chain state shared by OnCollisionEnter and FollowTarget; FollowTarget reads
    /// targetTransform and nextTargetHealthHandler every frame, so updating them retargets the
    /// running coroutine.
    /// </summary>
    List<GameObject> targetsHit;
    bool following;
    Transform targetTransform;
    Collider[] possibleTargets;
    float tempDistance;
    int targetIndex;
    float tempTargetDistance;
    HealthHandler nextTargetHealthHandler;

    protected override void OnCollisionEnter(Collision col)
    {
        // Only objects on layers 11 and 23 continue the chain, and any other collision ends the
        // projectile.
        if (col.gameObject.layer == 11 || col.gameObject.layer == 23)
        {
            if(PlayerStats.selectedCharacter == (int)PlayerStats.CharacterName.LYLE)
            {
                CoroutineManager.Instance.StartCoroutine(PlayerStats.LyleSkillUse());
            }
            targetsHit.Add(col.gameObject);

            // Each hit spends one tick, and the decremented count picks the explosion: with ticks
            // 3, the hits play explosions 2, 1 and 0, and the third hit reaches zero and ends the
            // chain.
            remainingTicks-=1;

            particleExplosions[remainingTicks].Play(true);
            AudioSourceExtension.PlayClip(hitClipAS);

            // Moves the range origin to the hit point.
            initialPos = myTransform.position;

            // Keeps the projectile from colliding with this target again while the chain
            // continues.
            Physics.IgnoreCollision(myCollider, col.collider);

            HealthHandler targetHealthHandler = col.gameObject.GetComponent<HealthHandler>();
            targetHealthHandler.TakeDamage(currentDamage);
            if (targetHealthHandler.Health <= 0)
            {
                GlobalStats.ChainlightningKill();
                GlobalStats.LyleKill();
            }
            // Damage grows by 20% per hit: with damage 10, the hits deal 10, 12 and 14.4.
            currentDamage *= 1.2f;

            if (remainingTicks <= 0)
            {
                Destruction();
            }
            else
            {
                // Searches for enemies within radius of the hit point, skipping the one just hit
                // and every earlier target, and keeps the nearest by squared distance; targetIndex
                // stays -1 if none qualify.
                possibleTargets = Physics.OverlapSphere(myTransform.position, radius, layerEnemies);

                tempDistance = float.PositiveInfinity;
                targetIndex = -1;

                for (int i = 0; i < possibleTargets.Length; i++)
                {
                    if (possibleTargets[i].gameObject != col.gameObject && !targetsHit.Contains(possibleTargets[i].gameObject))
                    {
                        tempTargetDistance = (myTransform.position - possibleTargets[i].transform.position).sqrMagnitude;
                        if (tempTargetDistance < tempDistance)
                        {
                            tempDistance = tempTargetDistance;
                            targetIndex = i;
                        }
                    }
                }

                if (targetIndex != -1)
                {
                    // Turns collision with the chosen target back on so that reaching it raises
                    // OnCollisionEnter.
                    Physics.IgnoreCollision(myCollider, possibleTargets[targetIndex], false);
                    targetTransform = possibleTargets[targetIndex].transform;
                    nextTargetHealthHandler = possibleTargets[targetIndex].GetComponent<HealthHandler>();
                    // Physics motion is stopped because FollowTarget moves the transform directly.
                    if (myRigidbody.velocity != Vector3.zero)
                    {
                        myRigidbody.velocity = Vector3.zero;
                    }

                    // A FollowTarget that is already running picks up the new target through the
                    // shared fields, so only one is started per flight.
                    if (!following)
                    {
                        StartCoroutine(FollowTarget());
                        following = true;
                    }
                }
                else
                {
                    Destruction();
                }
            }
        }
        else
        {
            Destruction();
        }
    }

    IEnumerator FollowTarget()
    {
        // The goal keeps the projectile's own height, so it chases the target only in x and z.
        Vector3 tempTargetPosition = new Vector3(targetTransform.position.x, myTransform.position.y, targetTransform.position.z);

        while ((myTransform.position - tempTargetPosition).sqrMagnitude > 0)
        {
            // If the target dies while being chased, the chain ends.
            if (nextTargetHealthHandler.Health > 0)
            {
                tempTargetPosition.x = targetTransform.position.x;
                tempTargetPosition.z = targetTransform.position.z;

                Vector3 tempDir = (tempTargetPosition - myTransform.position).normalized;

                // Moves one unit along the normalized direction every frame, and the step is not
                // scaled by frame time.
                myTransform.position += tempDir;

                yield return new WaitForEndOfFrame();
            }
            else
            {
                Destruction();
                break;
            }
        }
    }

    protected override void Destruction()
    {
        base.Destruction();

        destroyed = true;

        particleContinuous.emissionRate = 0;
        particleConstant.emissionRate = 0;
        particleTrail.emissionRate = 0;

        myCollider.enabled = false;
        myRigidbody.velocity = Vector3.zero;

        // StopAllCoroutines ends CheckMaxDistance and FollowTarget, and SetActiveTimed is started
        // afterwards so it is not stopped along with them.
        StopAllCoroutines();
        StartCoroutine(SetActiveTimed(4));
    }
}
