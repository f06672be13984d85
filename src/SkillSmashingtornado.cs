/*
 * Spinning skill that deals damage around the character over several ticks. During the spin,
 * HealthHandler's AbnormalStatus is "bladestorm", trails emit and the audio runs for the whole
 * spin. Each tick spawns a pooled damage object at the character's current position. The cooldown
 * starts only after the spin ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillSmashingtornado : CharacterSkillTemplate {

	//Pembeda char01 dengan yg lain >> animation, trailRenderer, spellPrefab, Spell CAST.

	private HealthHandler healthHandler;
	private NewTimedTrailRenderer[] timedRenderer;
	private ObjectRecycler damageDealer;
	private DamageDealer[] damageDealerBehaviour;

	private AudioSource[] audioSources;

	protected override void Awake () {
		id = "Smashingtornado";

		base.Awake();

		healthHandler = GetComponent<HealthHandler>();

		timedRenderer = GetComponentsInChildren<NewTimedTrailRenderer>();

		damageDealer = new ObjectRecycler();
		// Four pooled damage objects are shared across all ticks of a spin.
		damageDealer.CreatePool(ObjectName.skillHolder, "Dante-Smashingtornado", spellPrefab[0], 4);

		damageDealerBehaviour = new DamageDealer[damageDealer.all.Count];
		for(int i = 0; i < damageDealer.all.Count; i++){
			damageDealerBehaviour[i] = damageDealer.all[i].GetComponent<DamageDealer>();
			damageDealerBehaviour[i].Damage = damage;
			damageDealerBehaviour[i].Force = force;
			damageDealerBehaviour[i].gameObject.transform.localScale = new Vector3(radius, radius, radius);
		}

		audioSources = AudioSourceExtension.AttachAudioSources(audioSources, audioClip, skillHandler.MyTransform, 1);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}

	public override IEnumerator SpellCast (Vector3 position) {
		if( !skillHandler.SkillLocked && !onCooldown ) {
			// The audio is given the full spin length, timePerTick times ticks.
			StartCoroutine(AudioSourceExtension.PlayClip(audioSources, (timePerTick*ticks), false, true));
			skillHandler.SkillLocked = true;
			for(int i = 0; i < timedRenderer.Length; i++){ timedRenderer[i].emit = true; } // < Ini diluar time
			
			healthHandler.AbnormalStatus = "bladestorm";
			myAnimation.Blend(animationName, 1, 0.1f);
			
			// Each tick hits at the character's position at that moment, so the damage follows the
			// caster as it moves.
			for(byte i = 0; i < ticks; i++) {
				damageDealerBehaviour[damageDealer.index].Position = skillHandler.MyTransformPos;
				damageDealer.Spawn(skillHandler.MyTransformPos, Quaternion.identity);

				yield return new WaitForSeconds(timePerTick);
			}
			// The status is cleared as soon as the last tick's wait ends.
			healthHandler.AbnormalStatus = string.Empty;
			
			// The clip is stopped outright, not faded.
			myAnimation.Stop(animationName);
			// With 5 ticks of 0.5 s, the cooldown begins 2.5 s after the cast.
			StartCoroutine(FinishCooldown(cooldown, false));

			for(int i = 0; i < timedRenderer.Length; i++){ timedRenderer[i].emit = false; } // < Ini diluar time
			skillHandler.SkillLocked = false;
		}
	}

}
