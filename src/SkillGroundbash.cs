/*
 * Melee skill that strikes once in front of the character. Awake builds pools of three damage
 * objects and three ground effects and attaches three audio sources. SpellCast locks skills,
 * starts the cooldown, plays the animation and spawns one hit and one effect partway through, then
 * fades out and unlocks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillGroundbash : CharacterSkillTemplate {

	//Pembeda char01 dengan yg lain >> animation, trailRenderer, spellPrefab, Spell CAST.

	private NewTimedTrailRenderer[] timedRenderer;

	private ObjectRecycler damageDealer;
	private DamageDealer[] damageDealerBehaviour;

	private AudioSource[] audioSources;

	private ObjectRecycler particleEffects;

	protected override void Awake () {
		id = "Groundbash";

		base.Awake();

		timedRenderer = GetComponentsInChildren<NewTimedTrailRenderer>();

		damageDealer = new ObjectRecycler();
		// Three pooled hits and effects.
		damageDealer.CreatePool(ObjectName.skillHolder, "Dante-Groundbash", spellPrefab[0], 3);

		damageDealerBehaviour = new DamageDealer[damageDealer.all.Count];
		for(int i = 0; i < damageDealer.all.Count; i++){
			damageDealerBehaviour[i] = damageDealer.all[i].GetComponent<DamageDealer>();
			damageDealerBehaviour[i].Damage = damage;
			damageDealerBehaviour[i].Force = force;
			// The pooled hits are scaled by radius and carry the skill's damage and force.
			damageDealerBehaviour[i].gameObject.transform.localScale = new Vector3(radius, radius, radius);
		}

		particleEffects = new ObjectRecycler();
		particleEffects.CreatePool(ObjectName.skillHolder, "Dante-Groundbash-Effects", spellPrefab[1], 3);

		audioSources = AudioSourceExtension.AttachAudioSources(audioSources, audioClip, skillHandler.MyTransform, 3);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}

	public override IEnumerator SpellCast (Vector3 position) {
		if( !skillHandler.SkillLocked && !onCooldown ) {
			skillHandler.SkillLocked = true;
			// Cooldown counts from the start of the cast, not from its end.
			StartCoroutine(FinishCooldown(cooldown, true));
			
			myAnimation.Blend(animationName, 1, 0.1f);
			// With a 1 second clip, trails start at 0.27 s, the hit lands at 0.40 s and the lock
			// clears at 0.80 s while the clip fades over 0.2 s.
			yield return new WaitForSeconds(myAnimation[animationName].length*0.27f);
			
			for(int i = 0; i < timedRenderer.Length; i++){ timedRenderer[i].emit = true; } // < ini diluar time
			yield return new WaitForSeconds(myAnimation[animationName].length*0.13f);
			
			AudioSourceExtension.PlayClip(audioSources);

			// The DamageDealer is given the caster's position while the object itself spawns at
			// the front placeholder.
			damageDealerBehaviour[damageDealer.index].Position = skillHandler.MyTransformPos;
			damageDealer.Spawn(skillHandler.PlaceholderDamageFrontPos, Quaternion.identity);
			
			particleEffects.Spawn(skillHandler.PlaceholderDamageFrontGroundPos, Quaternion.Euler(270, 0, 0));
			
			// No yield comes between the hit and this line, so the trails switch off in the same
			// frame the hit spawns.
			for(int i = 0; i < timedRenderer.Length; i++){ timedRenderer[i].emit = false; } // < ini diluar time
			yield return new WaitForSeconds(myAnimation[animationName].length*0.4f);
			
			myAnimation.Blend(animationName, 0f, myAnimation[animationName].length*0.2f);
			
			skillHandler.SkillLocked = false;
		}
	}

}
