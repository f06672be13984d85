/*
 * Casts a flame wave around the caster with no target position. Awake fills a pool of two waves
 * with the skill's damage, force and radius. Spell blends in the animation, spawns a wave at the
 * caster partway through, then blends the animation out. Spawning enables the wave, and its
 * OnEnable deals the area damage at once.
 */
using System.Collections;
using UnityEngine;

public class SkillFlamewave : CharacterSkillTemplate
{
    ObjectRecycler flamewave;

    FlamewaveProjectileBehaviour[] flamewaveBehaviour;

    AudioSource[] audioSources;
    
    LyleParticleController particleController;

    protected override void Awake()
    {
        id = "Flamewave";
        particleController = GetComponent<LyleParticleController>();
        
        base.Awake();
        
        flamewave = new ObjectRecycler();
        flamewave.CreatePool(ObjectName.skillHolder, "Lyle-Flamewave", spellPrefab[0], 2);

        flamewaveBehaviour = new FlamewaveProjectileBehaviour[flamewave.all.Count];
        for (int i = 0; i < flamewave.all.Count; i++)
        {
            flamewaveBehaviour[i] = flamewave.all[i].GetComponent<FlamewaveProjectileBehaviour>();

            flamewaveBehaviour[i].damage = damage;
            flamewaveBehaviour[i].force = force;
            flamewaveBehaviour[i].radius = radius;
        }

        audioSources = AudioSourceExtension.AttachAudioSources(audioSources, audioClip, skillHandler.MyTransform, 4);
        audioSources[0].gameObject.AddComponent<SFXListener>();
    }
    
    public override IEnumerator Spell()
    {
        yield return new WaitForEndOfFrame();
        
        // Unlike the targeted skills, this one checks the lock before the cooldown.
        if (!skillHandler.SkillLocked)
        {
            if (!onCooldown)
            {
                skillHandler.SkillLocked = true;
                
                particleController.ActivateParticle(myAnimation[animationName].length, 0);
                StartCoroutine(FinishCooldown(cooldown, true));


                myAnimation.Blend(animationName, 1, myAnimation[animationName].length * 0.1f);

                // With a 1 s clip, the wave spawns at 0.54 s, the fade starts at 0.8 s and the
                // unlock comes at 1.0 s.
                yield return new WaitForSeconds(myAnimation[animationName].length * 0.54f);

                AudioSourceExtension.PlayClip(audioSources);
                flamewave.Spawn(skillHandler.MyTransformPos, Quaternion.Euler(-90, 0, 0));

                yield return new WaitForSeconds(myAnimation[animationName].length * 0.26f);

                myAnimation.Blend(animationName, 0, myAnimation[animationName].length * 0.2f);

                yield return new WaitForSeconds(myAnimation[animationName].length * 0.2f);

                skillHandler.SkillLocked = false;
            }
        }
    }
}
