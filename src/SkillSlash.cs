/*
 * Plays one hit of a three-part melee combo per cast. SpellCast locks the hero's skills, starts
 * the cooldown and plays the next combo clip with the weapon trails on. At 40% of the clip it
 * plays the hit sound, places the damage dealer at the hero and switches the shared damage
 * collider on. Awake sets that collider's damage, force and size once from the skill's own values,
 * then hides it until the first blow.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Dante's strike: each cast plays the next hit of the slash, slash02, slash03 combo and hits
/// through the hero's damage volume in front of him.
/// </summary>
public class SkillSlash : CharacterSkillTemplateAutoTarget {
	
	private string[] comboAnimations = { "slash", "slash02", "slash03" };
	private int comboIndex;
	
	private NewTimedTrailRenderer[] timedRenderer;
	
	private DamageDealer damageDealerBehaviour;
	
	private AudioSource[] audioSources;
	
	protected override void Awake () {
		id = "Slash";
		
		base.Awake();
		
		timedRenderer = GetComponentsInChildren<NewTimedTrailRenderer>();
		
		damageDealerBehaviour = skillHandler.DamageCollider.GetComponent<DamageDealer>();
		damageDealerBehaviour.Damage = damage;
		damageDealerBehaviour.Force = force;
		skillHandler.DamageCollider.transform.localScale = new Vector3(radius, radius, radius);
		skillHandler.DamageCollider.SetActive(false);
		
		audioSources = AudioSourceExtension.AttachAudioSources(audioSources, audioClip, skillHandler.MyTransform, 3, false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	public override IEnumerator SpellCast (Vector3 position) {
		// A cast made while skills are locked or the cooldown runs does nothing, and the coroutine
		// ends at once.
		if( !skillHandler.SkillLocked && !onCooldown ) {
			skillHandler.SkillLocked = true;
			StartCoroutine(FinishCooldown(cooldown, true));
			
			string comboAnimation = comboAnimations[comboIndex];
			// The index wraps around: after "slash03" at index 2 it becomes (2 + 1) % 3 = 0, so
			// the fourth cast plays "slash" again.
			comboIndex = (comboIndex + 1) % comboAnimations.Length;
			
			myAnimation.Blend(comboAnimation, 1, 0.1f);
			for(int i = 0; i < timedRenderer.Length; i++){ timedRenderer[i].emit = true; }
			// The blade lands 40% into the clip.
			yield return new WaitForSeconds(myAnimation[comboAnimation].length*0.4f);
			
			AudioSourceExtension.PlayClip(audioSources);
			damageDealerBehaviour.Position = skillHandler.MyTransformPos;
			skillHandler.DamageCollider.SetActive(true);
			
			for(int i = 0; i < timedRenderer.Length; i++){ timedRenderer[i].emit = false; }
			// The second wait makes the lock last 0.8 of the clip: a 1-second clip unlocks at 0.8
			// s, while the 0.2 s fade-out below still runs.
			yield return new WaitForSeconds(myAnimation[comboAnimation].length*0.4f);
			
			myAnimation.Blend(comboAnimation, 0f, myAnimation[comboAnimation].length*0.2f);
			
			skillHandler.SkillLocked = false;
		}
	}
}
