/*
 * Casts a rain of meteors around the caster. Awake makes a pool and audio sources sized by the
 * rounded tick count and gives each meteor damage, speed, force, radius and twice the skill's
 * range. SpellCast starts one delayed SummonMeteor per tick at 48% of the clip, then releases
 * skillHandler.SkillLocked at the end of the clip while the meteors keep falling on their own
 * schedule.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillRainoffire : CharacterSkillTemplateAutoTarget
{
	ObjectRecycler meteors;

	RainoffireProjectileBehaviour[] meteorBehaviour;

    AudioSource[] audioSources;
	
	LyleParticleController particleController;

    protected override void Awake()
    {
        id = "Rainoffire";
        particleController = GetComponent<LyleParticleController>();

        base.Awake();

        meteors = new ObjectRecycler();
        meteors.CreatePool(ObjectName.skillHolder, "Lyle-Rainoffire", spellPrefab[0], Mathf.RoundToInt(ticks));

        meteorBehaviour = new RainoffireProjectileBehaviour[meteors.all.Count];

        for (int i = 0; i < meteors.all.Count; i++)
        {
            meteorBehaviour[i] = meteors.all[i].GetComponent<RainoffireProjectileBehaviour>();

            meteorBehaviour[i].damage = damage;
            meteorBehaviour[i].speed = speed;
            meteorBehaviour[i].force = force;
            // The doubled range bounds each meteor's fall: with range 8, meteors scatter up to 8
            // units in x and z and may travel 16 units before the range check ends them.
            meteorBehaviour[i].range = range * 2;
            meteorBehaviour[i].radius = radius;
        }

        audioSources = AudioSourceExtension.AttachAudioSources(audioSources, audioClip, skillHandler.MyTransform, Mathf.RoundToInt(ticks));
        audioSources[0].gameObject.AddComponent<SFXListener>();
    }

    public override IEnumerator SpellCast(Vector3 position)
    {
        yield return new WaitForEndOfFrame();
        
        if (!onCooldown)
        {
            if (!skillHandler.SkillLocked)
            {
                skillHandler.SkillLocked = true;

                particleController.ActivateParticle(myAnimation[animationName].length, 0);
                StartCoroutine(FinishCooldown(cooldown, true));

                myAnimation.Play(animationName);
                AudioSourceExtension.PlayClip(audioSources);
                yield return new WaitForSeconds(myAnimation[animationName].length * 0.48f);

                for (int i = 0; i < ticks; i++)
                {
                    // Meteors are staggered by timePerTick: with 4 ticks and 0.3, they spawn at 0,
                    // 0.3, 0.6 and 0.9 s after this point.
                    StartCoroutine(SummonMeteor(i*timePerTick));
                }

                yield return new WaitForSeconds(myAnimation[animationName].length * 0.32f);

                myAnimation.Blend(animationName, 0, myAnimation[animationName].length * 0.2f);

                yield return new WaitForSeconds(myAnimation[animationName].length * 0.2f);

                skillHandler.SkillLocked = false;
            }
        }
    }

    public IEnumerator SummonMeteor(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // Reads the caster's position after the wait, so each meteor appears 20 units above where
        // the caster is at that moment, not where the caster was at cast time.
        Vector3 tempPosition = skillHandler.MyTransformPos + new Vector3(Random.Range(-range, range), 20, Random.Range(-range, range));

        meteors.Spawn(tempPosition, Quaternion.identity);
    }
}
