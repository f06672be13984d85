/*
 * Casts fireballs toward a target position from a pool of ten, each given the skill's damage,
 * speed, force and range in Awake. Start rescales timing by the clip's playback speed and sets the
 * cooldown to the clip's real play time. SpellCast uses that same scaled time for the hand
 * particles, the launch moment, the fade-out and the release of skillHandler.SkillLocked.
 */
using System.Collections;
using UnityEngine;

public class SkillFireball : CharacterSkillTemplateAutoTarget
{
    ObjectRecycler fireballs;

    FireballProjectileBehaviour[] fireballBehaviour;
    
    AudioSource[] audioSources;
    AudioSource[] swooshSources;


    LyleParticleController particleController;
    float animationRateMultiplier;

    protected override void Awake()
    {
        id = "Fireball";
        particleController = GetComponent<LyleParticleController>();
        
        base.Awake();
        
        fireballs = new ObjectRecycler();
        fireballs.CreatePool(ObjectName.skillHolder, "Lyle-Fireball", spellPrefab[0], 10);


        fireballBehaviour = new FireballProjectileBehaviour[fireballs.all.Count];
        for(int i = 0; i < fireballs.all.Count; i++)
        {
            fireballBehaviour[i] = fireballs.all[i].GetComponent<FireballProjectileBehaviour>();

            fireballBehaviour[i].damage = damage;
            fireballBehaviour[i].speed = speed;
            fireballBehaviour[i].force = force;
            fireballBehaviour[i].range = range;
        }

        audioSources = AudioSourceExtension.AttachAudioSources(audioSources, audioClip[0], skillHandler.MyTransform, 5, false);
        audioSources[0].gameObject.AddComponent<SFXListener>();
        
        swooshSources = AudioSourceExtension.AttachAudioSources(swooshSources, audioClip[1], skillHandler.MyTransform, 5, false);
        swooshSources[0].gameObject.AddComponent<SFXListener>();
    }
    
    void Start()
    {
    	// Start runs after Awake, so this cooldown replaces any value set earlier; with length 1.2
    	// and speed 2, the multiplier is 0.5 and the cooldown is 0.6 s.
    	animationRateMultiplier = 1/myAnimation[animationName].speed;
    	cooldown = myAnimation[animationName].length * animationRateMultiplier * 1;
    }
    
    public override IEnumerator SpellCast(Vector3 position)
    {
        yield return new WaitForEndOfFrame();
        
        if (!onCooldown)
        {
            if (!skillHandler.SkillLocked)
            {
                skillHandler.SkillLocked = true;

                particleController.ActivateParticle(myAnimation[animationName].length * animationRateMultiplier, 0);
                StartCoroutine(FinishCooldown(cooldown, true));

                myAnimation.Play(animationName);
                AudioSourceExtension.PlayClip(swooshSources);
                // Launches at 10% of the scaled play time, which is 0.06 s in the example above.
                yield return new WaitForSeconds(myAnimation[animationName].length * animationRateMultiplier * 0.1f);
                AudioSourceExtension.PlayClip(audioSources);
                Vector3 tempDir = position - skillHandler.PlaceholderSpellHandPos;
                tempDir.y = 0;
                // Set before Spawn, since the fireball's OnEnable launches only with a nonzero
                // direction; y is zeroed so the flight is level.
                fireballBehaviour[fireballs.index].direction = tempDir.normalized;
                fireballs.Spawn(skillHandler.PlaceholderSpellHandPos, Quaternion.identity);

                yield return new WaitForSeconds(myAnimation[animationName].length * animationRateMultiplier * 0.6f);

                myAnimation.Blend(animationName, 0, myAnimation[animationName].length * animationRateMultiplier * 0.2f);

                // The unlock comes at 90% of the scaled play time: 0.1 + 0.6 + 0.2.
                yield return new WaitForSeconds(myAnimation[animationName].length * animationRateMultiplier * 0.2f);

                skillHandler.SkillLocked = false;
            }
        }
    }
}
