/*
 * Casts chain lightning toward a target position. Awake builds a pool of ten projectiles and
 * copies the skill's damage, speed, range, radius and rounded tick count into each one. SpellCast
 * plays the cast animation and sounds and launches the next pooled projectile, holding
 * skillHandler.SkillLocked for most of the clip so other skills wait.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class SkillChainlightning : CharacterSkillTemplateAutoTarget
{
	ObjectRecycler chainlightning;

	ChainlightningProjectileBehaviour[] chainlightningBehaviour;

	AudioSource[] audioSources;
    AudioSource[] swooshSources;

    LyleParticleController particleController;

    protected override void Awake()
    {
        id = "Chainlightning";
        particleController = GetComponent<LyleParticleController>();

        base.Awake();

        chainlightning = new ObjectRecycler();
        chainlightning.CreatePool(ObjectName.skillHolder, "Lyle-Chainlightning", spellPrefab[0], 10);


        chainlightningBehaviour = new ChainlightningProjectileBehaviour[chainlightning.all.Count];
        for (int i = 0; i < chainlightning.all.Count; i++)
        {
            chainlightningBehaviour[i] = chainlightning.all[i].GetComponent<ChainlightningProjectileBehaviour>();

            chainlightningBehaviour[i].damage = damage;
            chainlightningBehaviour[i].speed = speed;
            chainlightningBehaviour[i].range = range;
            chainlightningBehaviour[i].radius = radius;
            // Ticks is rounded once here, and each projectile then spends one tick per hit.
            chainlightningBehaviour[i].ticks = Mathf.RoundToInt(ticks);
        }

        audioSources = AudioSourceExtension.AttachAudioSources(audioSources, audioClip[0], skillHandler.MyTransform);
        audioSources[0].gameObject.AddComponent<SFXListener>();
        
        swooshSources = AudioSourceExtension.AttachAudioSources(swooshSources, audioClip[1], skillHandler.MyTransform);
        swooshSources[0].gameObject.AddComponent<SFXListener>();
    }
    
    public override IEnumerator SpellCast(Vector3 position)
    {
        yield return new WaitForEndOfFrame();
        
        if (!onCooldown)
        {
            if (!skillHandler.SkillLocked)
            {
                skillHandler.SkillLocked = true;
    
                particleController.ActivateParticle(myAnimation[animationName].length, 2);
                StartCoroutine(FinishCooldown(cooldown, true));
    
                myAnimation.Play(animationName);
                AudioSourceExtension.PlayClip(swooshSources);
                // Timeline as fractions of the clip length: launch at 10%, fade starts at 70% and
                // unlock at 90%; with a 1 s clip these are 0.1 s, 0.7 s and 0.9 s.
                yield return new WaitForSeconds(myAnimation[animationName].length * 0.1f);
                AudioSourceExtension.PlayClip(audioSources);
                Vector3 tempDir = position - skillHandler.PlaceholderSpellHandPos;
				// Height is dropped so the projectile flies level from the hand.
				tempDir.y = 0;
                // The direction is written before Spawn because the projectile's OnEnable launches
                // only with a nonzero direction.
                chainlightningBehaviour[chainlightning.index].direction = tempDir.normalized;
                chainlightning.Spawn(skillHandler.PlaceholderSpellHandPos, Quaternion.identity);
    
                yield return new WaitForSeconds(myAnimation[animationName].length * 0.6f);
    
                myAnimation.Blend(animationName, 0, myAnimation[animationName].length * 0.2f);

                yield return new WaitForSeconds(myAnimation[animationName].length * 0.2f);

                skillHandler.SkillLocked = false;
            }
        }
    }
}
