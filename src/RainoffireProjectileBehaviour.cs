/*
 * Drives one pooled meteor. Each enable restores its drag and drops it straight down at speed,
 * with no direction needed. A collision with layer 9 damages and pushes every collider on the
 * enemy layers within radius of the impact point. Any collision, or falling farther than range
 * from the spawn point, calls Destruction, which stops the meteor, damps it with a huge drag,
 * stops its emission and plays its explosion.
 */
using System.Collections;
using UnityEngine;

public class RainoffireProjectileBehaviour : MissileProjectileTemplate
{
    public ParticleSystem particleContinuous;
    public ParticleSystem particleTrail;

    public ParticleSystem particleExplosion;
    public LayerMask layerEnemies;

    public AudioClip[] hitClip;
    AudioSource[] hitClipAS;

    Vector3 tempDir;

    bool destroyed;

    Vector3 initialPos;

    protected override void Awake()
    {
        base.Awake();

        hitClipAS = AudioSourceExtension.AttachAudioSources(hitClipAS, hitClip, myTransform, 2);
        hitClipAS[0].gameObject.AddComponent<SFXListener>();

        gameObject.SetActive(false);
        // Stored so OnEnable can undo the large drag that Destruction applies.
        originalDrag = myRigidbody.drag;
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        myRigidbody.drag = originalDrag;
        initialPos = myTransform.position;

        myCollider.enabled = true;
        // Velocity is set straight down without regard to direction, so every enable launches.
        myRigidbody.AddForce(Vector3.down * speed, ForceMode.VelocityChange);

        particleContinuous.enableEmission = true;
        particleTrail.enableEmission = true;

        destroyed = false;
        
        StartCoroutine(CheckMaxDistance());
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

    Collider[] possibleTargets;
    float originalDrag;

    protected override void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.layer == 9)
        {
            possibleTargets = Physics.OverlapSphere(myTransform.position, radius, layerEnemies);
            // The hit sound plays once per impact, not once per target.
            AudioSourceExtension.PlayClip(hitClipAS);
            for (int i = 0; i < possibleTargets.Length; i++)
            {
                // The skill-use coroutine is started only for the first target of each impact.
                if(PlayerStats.selectedCharacter == (int)PlayerStats.CharacterName.LYLE && i == 0)
                {
                    CoroutineManager.Instance.StartCoroutine(PlayerStats.LyleSkillUse());
                }
                HealthHandler targetHealthHandler = possibleTargets[i].gameObject.GetComponent<HealthHandler>();
                targetHealthHandler.TakeDamage(damage);
                if (targetHealthHandler.Health <= 0)
                {
                    GlobalStats.RainoffireKill();
                    GlobalStats.LyleKill();
                }
                possibleTargets[i].rigidbody.AddForce((possibleTargets[i].transform.position-myTransform.position).normalized * force, ForceMode.Impulse);
            }
        }
        Destruction();
    }
	
    protected override void Destruction()
    {
        base.Destruction();
		print("teste");
        destroyed = true;

        myCollider.enabled = false;
        myRigidbody.velocity = Vector3.zero;
        // On top of the zeroed velocity, the very large drag damps any further motion until
        // OnEnable restores originalDrag.
        myRigidbody.drag = 1e+15f;

        particleContinuous.enableEmission = false;
        particleTrail.enableEmission = false;

        particleExplosion.Play(true);

        // Passes 6 to SetActiveTimed, where the other projectiles pass 4.
        StartCoroutine(SetActiveTimed(6));
    }
}
