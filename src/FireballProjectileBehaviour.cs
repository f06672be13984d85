/*
 * Drives one pooled fireball. Once a direction is set and the object is enabled, it flies under
 * physics until its first collision or until it gets farther than range from the launch point, and
 * both cases call Destruction. A hit on layer 11 or 23 pushes the target away, plays the hit
 * sound, deals damage, and credits a kill to the selected character when the target's health drops
 * to zero or below.
 */
using System.Collections;
using UnityEngine;

public class FireballProjectileBehaviour : MissileProjectileTemplate
{
    public ParticleSystem particleContinuous;
    public ParticleSystem particleTrail;
    Vector3 tempDir;

    bool destroyed;

    Vector3 initialPos;

    public AudioClip hitClip;
    AudioSource[] hitClipAS;

    protected override void Awake()
    {
        base.Awake();

        // Emission stays off until a launch turns it on.
        particleContinuous.enableEmission = false;
        particleTrail.enableEmission = false;

        hitClipAS = AudioSourceExtension.AttachAudioSources(hitClipAS, hitClip, myTransform, 2, false);
        hitClipAS[0].gameObject.AddComponent<SFXListener>();

        gameObject.SetActive(false);
    }
	
    protected override void OnEnable()
    {
        base.OnEnable();

        // Nothing launches while direction is zero.
        if (direction != Vector3.zero)
        {
            initialPos = myTransform.position;
            
            myCollider.enabled = true;
            myRigidbody.AddForce(direction * speed, ForceMode.VelocityChange);
	
            particleContinuous.enableEmission = true;
            particleTrail.enableEmission = true;

            destroyed = false;
            
            StartCoroutine(CheckMaxDistance());
        }
    }

    IEnumerator CheckMaxDistance()
    {
        while (!destroyed)
        {
            // Checked every 0.2 s using squared distances; the loop ends once destroyed is set.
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
            // Applies an impulse along the line from the fireball to the target, scaled by force.
            col.rigidbody.AddForce((col.transform.position - myTransform.position).normalized *
                                   force, ForceMode.Impulse);
            
            AudioSourceExtension.PlayClip(hitClipAS);

            HealthHandler targetHealthHandler = col.gameObject.GetComponent<HealthHandler>();
            targetHealthHandler.TakeDamage(damage);
            if (targetHealthHandler.Health <= 0)
            {
                // Only the three listed characters have a kill counter here, and any other
                // selection records nothing.
                switch(PlayerStats.selectedCharacter)
                {
                    case (int)PlayerStats.CharacterName.DANTE:
                        GlobalStats.DanteKill();
                        break;
                    case (int)PlayerStats.CharacterName.WYATT:
                        GlobalStats.WyattKill();
                        break;
                    case (int)PlayerStats.CharacterName.LYLE:
                        GlobalStats.FireballKill();
                        GlobalStats.LyleKill();
                        break;
                }
            }
        }
        
        // Every collision, whether a hit or not, ends the fireball.
        Destruction();
    }
	
    protected override void Destruction()
    {
        base.Destruction();
        
        destroyed = true;

        myCollider.enabled = false;
        myRigidbody.velocity = Vector3.zero;

        particleContinuous.enableEmission = false;
        particleTrail.enableEmission = false;
        
        // No StopAllCoroutines runs here; CheckMaxDistance exits on its own after its next wait
        // because destroyed is true.
        StartCoroutine(SetActiveTimed(4));
    }
}
