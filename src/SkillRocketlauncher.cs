/*
 * Skill that fires one pooled rocket per cast, spawned facing the target. Awake pools four rockets
 * and copies damage, speed, force, range and radius into each. SpellCast takes the skill lock and
 * waits to the end of the frame. It then starts the cooldown, plays the animation and sound, aims
 * and spawns the rocket, and unlocks after one clip length.
 */
using UnityEngine;
using System.Collections;

public class SkillRocketlauncher : CharacterSkillTemplateAutoTarget {
	
	ObjectRecycler rockets;
	RocketProjectileBehaviour[] rocketsBehaviour;
	
	AudioSource[] audioSources;
	
	protected override void Awake () {
		id = "Rocketlauncher";
		
		base.Awake();
		
		rockets = new ObjectRecycler();
		rockets.CreatePool(ObjectName.skillHolder,"Wyatt-Rocketlauncher",spellPrefab[0],4);
		
		rocketsBehaviour = new RocketProjectileBehaviour[rockets.all.Count];
		for(int a=0;a<rockets.all.Count;a++) {
			rocketsBehaviour[a] = rockets.all[a].GetComponent<RocketProjectileBehaviour>();
			rocketsBehaviour[a].damage = damage;
			rocketsBehaviour[a].speed = speed;
			rocketsBehaviour[a].force = force;
			rocketsBehaviour[a].range = range;
			rocketsBehaviour[a].radius = radius;
		}
		
		audioSources = AudioSourceExtension.AttachAudioSources(audioSources,audioClip[0],skillHandler.MyTransform,3,false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	public override IEnumerator SpellCast(Vector3 position) {
		if(!onCooldown && !skillHandler.SkillLocked) {
			// The lock is taken with the checks, before this frame wait, so no other cast passes
			// them meanwhile.
			skillHandler.SkillLocked = true;
			yield return new WaitForEndOfFrame();
			
			StartCoroutine(FinishCooldown(cooldown, true));
			
			myAnimation.Play(animationName);
			AudioSourceExtension.PlayClip(audioSources);
			
			Vector3 tempDir = position - skillHandler.PlaceholderSpellHandPos;
			tempDir.y = 0;
			// Flight direction is flattened, but the spawn rotation uses the unflattened vector,
			// so the rocket can face a raised or lowered target while moving level.
			rocketsBehaviour[rockets.index].direction = tempDir.normalized;
			
			rockets.Spawn(skillHandler.PlaceholderSpellHandPos,Quaternion.LookRotation(position - skillHandler.PlaceholderSpellHandPos,skillHandler.MyTransform.up));
		
			// These waits use the clip length without dividing by speed, unlike Autoshot; 0.8 plus
			// 0.2 covers one length.
			yield return new WaitForSeconds(myAnimation[animationName].length*0.8f);
			
			myAnimation.Blend(animationName,0,myAnimation[animationName].length*0.2f);
			yield return new WaitForSeconds(myAnimation[animationName].length*0.2f);
			
			skillHandler.SkillLocked = false;
		}
	}
}
