/*
 * Drives one pooled frostbolt projectile. A set direction launches it on enable, and its first
 * collision or exceeding range from the launch point calls Destruction. A hit on layer 11 or 23
 * deals damage, applies a slow for slowDuration and pushes the target away. Because the explosion
 * and hit sound are played in Destruction, they appear whenever the bolt ends, including on a wall
 * or at maximum range.
 */
using System.Collections;
using UnityEngine;

public class FrostboltProjectileBehaviour : MissileProjectileTemplate
{

    public ParticleSystem particleContinuous;
    float emissionRateContinuousOriginal;
    public ParticleSystem particleTrail;
    float emissionRateTrailOriginal;
    public ParticleSystem particleFlake;
    float emissionRateFlakeOriginal;
    public ParticleSystem particleExplosion;
    public AudioClip hitClip;
    AudioSource[] hitClipAS;
    [HideInInspector]
    public float slowDuration;
    Vector3 tempDir;

    bool destroyed;

    Vector3 initialPos;

    protected override void Awake()
    {
        base.Awake();

        // Cached so OnEnable can restore the rates that Destruction sets to zero.
        emissionRateContinuousOriginal = particleContinuous.emissionRate;
        emissionRateTrailOriginal = particleTrail.emissionRate;
        emissionRateFlakeOriginal = particleFlake.emissionRate;

        hitClipAS = AudioSourceExtension.AttachAudioSources(hitClipAS, hitClip, myTransform, 2, false);
        hitClipAS[0].gameObject.AddComponent<SFXListener>();

        gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Launches only once a direction is set.
        if (direction != Vector3.zero)
        {
            initialPos = myTransform.position;

            myCollider.enabled = true;
            myRigidbody.AddForce(direction * speed, ForceMode.VelocityChange);

            particleContinuous.emissionRate = emissionRateContinuousOriginal;
            particleTrail.emissionRate = emissionRateTrailOriginal;
            particleFlake.emissionRate = emissionRateFlakeOriginal;

            destroyed = false;
            
            StartCoroutine(CheckMaxDistance());
        }
    }

    IEnumerator CheckMaxDistance()
    {
        while (!destroyed)
        {
            if ((myTransform.position - initialPos).sqrMagnitude > range * range)
            {
                Destruction();
            }

            yield return new WaitForSeconds(0.2f);
        }
    }

    protected override void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.layer == 11 || col.gameObject.layer == 23)
        {
            if(PlayerStats.selectedCharacter == (int)PlayerStats.CharacterName.LYLE)
            {
                CoroutineManager.Instance.StartCoroutine(PlayerStats.LyleSkillUse());
            }
            HealthHandler targetHealthHandler = col.gameObject.GetComponent<HealthHandler>();
            targetHealthHandler.TakeDamage(damage);
            if (targetHealthHandler.Health <= 0)
            {
                GlobalStats.FrostboltKill();
                GlobalStats.LyleKill();
            }
            // The slow lasts slowDuration, which SkillFrostbolt sets from its timePerTick.
            col.gameObject.GetComponent<StatusHandler>().ApplySlow(slowDuration);
			col.rigidbody.AddForce((col.transform.position-myTransform.position).normalized * force, ForceMode.Impulse);
        }
        // Every collision ends the bolt.
        Destruction();
    }
	
    protected override void Destruction()
    {
        base.Destruction();
        
        // Makes CheckMaxDistance stop after its next wait, since no StopAllCoroutines runs here.
        destroyed = true;

        myCollider.enabled = false;
        myRigidbody.velocity = Vector3.zero;

        particleContinuous.emissionRate = 0;
        particleTrail.emissionRate = 0;
        particleFlake.emissionRate = 0;

        particleExplosion.Play(true);
        AudioSourceExtension.PlayClip(hitClipAS);

        StartCoroutine(SetActiveTimed(4));
    }
}
