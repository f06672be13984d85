/*
 * Casts frostbolts toward a target position from a pool of ten, each given damage, speed, force,
 * range and a slow duration in Awake. SpellCast scales its timing by the clip's playback speed,
 * launches a bolt at 10% of that time and releases skillHandler.SkillLocked at 90%.
 */
using System.Collections;
using UnityEngine;

public class SkillFrostbolt : CharacterSkillTemplateAutoTarget
{
	ObjectRecycler frostbolts;

	FrostboltProjectileBehaviour[] frostboltBehaviour;

    AudioSource[] audioSources;
    AudioSource[] swooshSources;

    LyleParticleController particleController;

    protected override void Awake()
    {
        id = "Frostbolt";
        particleController = GetComponent<LyleParticleController>();

        base.Awake();

        frostbolts = new ObjectRecycler();
        frostbolts.CreatePool(ObjectName.skillHolder, "Lyle-Frostbolt", spellPrefab[0], 10);

        frostboltBehaviour = new FrostboltProjectileBehaviour[frostbolts.all.Count];
        for (int i = 0; i < frostbolts.all.Count; i++)
        {
            frostboltBehaviour[i] = frostbolts.all[i].GetComponent<FrostboltProjectileBehaviour>();

            frostboltBehaviour[i].damage = damage;
            frostboltBehaviour[i].speed = speed;
            frostboltBehaviour[i].force = force;
            frostboltBehaviour[i].range = range;
            // Each bolt's slow lasts timePerTick seconds.
            frostboltBehaviour[i].slowDuration = timePerTick;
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
                
                // The clip's play time at its speed.
                float clipTime = myAnimation[animationName].length / myAnimation[animationName].speed;
                particleController.ActivateParticle(clipTime, 1);
                StartCoroutine(FinishCooldown(cooldown, true));
                
                myAnimation.Play(animationName);
                AudioSourceExtension.PlayClip(swooshSources);
                // With length 1 and speed 2, clipTime is 0.5, so the launch comes at 0.05 s, the
                // fade at 0.35 s and the unlock at 0.45 s.
                yield return new WaitForSeconds(clipTime * 0.1f);
                AudioSourceExtension.PlayClip(audioSources);
                Vector3 tempDir = position - skillHandler.PlaceholderSpellHandPos;
				tempDir.y = 0;
                // Written before Spawn because the bolt's OnEnable launches only with a nonzero
                // direction; y was zeroed so the flight is level.
                frostboltBehaviour[frostbolts.index].direction = tempDir.normalized;
                frostbolts.Spawn(skillHandler.PlaceholderSpellHandPos, Quaternion.identity);

                yield return new WaitForSeconds(clipTime * 0.6f);

                myAnimation.Blend(animationName, 0, clipTime * 0.2f);
                yield return new WaitForSeconds(clipTime * 0.2f);
                skillHandler.SkillLocked = false;
            }
        }
    }
}
