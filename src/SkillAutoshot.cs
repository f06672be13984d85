/*
 * Skill that fires one pooled projectile per cast toward a target, kept level. Awake sets the id
 * before the base Awake. It then pools 20 projectiles and copies the skill's damage, speed, force
 * and range into each. SpellCast only proceeds when off cooldown and unlocked. It locks skills,
 * starts the cooldown, plays the animation and sound, then aims and spawns the next pooled
 * projectile.
 */
using UnityEngine;
using System.Collections;

public class SkillAutoshot : CharacterSkillTemplateAutoTarget {
	
	ObjectRecycler projectiles;
	AutoshotProjectileBehaviour[] projectileBehaviour;
	
	AudioSource[] audioSources;
	
	protected override void Awake () {
		id = "Autoshot";
		
		base.Awake();
		
		projectiles = new ObjectRecycler();
		projectiles.CreatePool(ObjectName.skillHolder,"Wyatt-Autoshot",spellPrefab[0],20);
		
		projectileBehaviour = new AutoshotProjectileBehaviour[projectiles.all.Count];
		for(int a=0;a<projectiles.all.Count;a++) {
			projectileBehaviour[a] = projectiles.all[a].GetComponent<AutoshotProjectileBehaviour>();
			projectileBehaviour[a].damage = damage;
			projectileBehaviour[a].speed = speed;
			projectileBehaviour[a].force = force;
			projectileBehaviour[a].range = range;
		}
		
		audioSources = AudioSourceExtension.AttachAudioSources(audioSources,audioClip[0],skillHandler.MyTransform,8,false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	void Start() {
		// Cooldown is the clip's real playing time plus 10%: a 1 s clip at speed 2 plays 0.5 s,
		// giving 0.55 s, just longer than the lock.
		cooldown = myAnimation[animationName].length*(1/myAnimation[animationName].speed)*1.1f;
	}
	
	public override IEnumerator SpellCast(Vector3 position) {
		if(!onCooldown && !skillHandler.SkillLocked) {
			skillHandler.SkillLocked = true;
			StartCoroutine(FinishCooldown(cooldown, true));
			
			myAnimation.Play(animationName);
			AudioSourceExtension.PlayClip(audioSources);
			
			// Zeroing y keeps the shot level when the target is above or below the hand.
			Vector3 tempDir = position - skillHandler.PlaceholderSpellHandPos;
			tempDir.y = 0;
			// The direction is written before Spawn, relying on projectiles.index naming the
			// pooled object Spawn will activate.
			projectileBehaviour[projectiles.index].direction = tempDir.normalized;
			
			projectiles.Spawn(skillHandler.PlaceholderSpellHandPos,Quaternion.identity);
		
			float clipTime = myAnimation[animationName].length/myAnimation[animationName].speed;
			// The two waits add up to the full clip at its speed, so the skill lock lasts the whole
			// animation.
			yield return new WaitForSeconds(clipTime*0.8f);
			
			myAnimation.Blend(animationName,0,clipTime*0.2f);
			yield return new WaitForSeconds(clipTime*0.2f);
			
			skillHandler.SkillLocked = false;
		}
	}
}
