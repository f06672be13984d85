/*
 * Skill that fires a fan of ticks projectiles per cast, placed on alternating sides of the aim
 * line. Awake pools ceil(ticks×3) projectiles and copies damage, speed, force and range into each.
 * SpellCast locks skills, starts the cooldown and spawns the whole fan in one frame. It releases
 * the lock once the clip has played.
 */
using UnityEngine;
using System.Collections;

public class SkillMultishot : CharacterSkillTemplateAutoTarget {
	
	ObjectRecycler projectiles;
	MultishotProjectileBehaviour[] projectileBehaviour;
	
	AudioSource[] audioSources;
	
	protected override void Awake () {
		id = "Multishot";
		
		base.Awake();
		
		projectiles = new ObjectRecycler();
		projectiles.CreatePool(ObjectName.skillHolder,"Wyatt-Multishot",spellPrefab[0],Mathf.CeilToInt(ticks*3));
		
		projectileBehaviour = new MultishotProjectileBehaviour[projectiles.all.Count];
		for(int a=0;a<projectiles.all.Count;a++) {
			projectileBehaviour[a] = projectiles.all[a].GetComponent<MultishotProjectileBehaviour>();
			projectileBehaviour[a].damage = damage;
			projectileBehaviour[a].speed = speed;
			projectileBehaviour[a].force = force;
			projectileBehaviour[a].range = range;
		}
		
		audioSources = AudioSourceExtension.AttachAudioSources(audioSources,audioClip[0],skillHandler.MyTransform,3,false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	public override IEnumerator SpellCast(Vector3 position) {
		if(!onCooldown && !skillHandler.SkillLocked) {
			skillHandler.SkillLocked = true;
			StartCoroutine(FinishCooldown(cooldown, true));
			
			myAnimation.Play(animationName);
			AudioSourceExtension.PlayClip(audioSources);
			
			// The sign flips after each shot, and the angle grows by radius degrees after each
			// positive-side shot: with radius 10 and ticks 5 the angles are 0, -10, +10, -20, +20.
			int tempMultiplier = 1;
			float tempRadius = 0;
			for(int a=0;a<ticks;a++) {
				Vector3 tempDir = position - skillHandler.PlaceholderSpellHandPos;
				tempDir.y = 0;
				// Rotating about world up turns the flattened direction within the horizontal
				// plane.
				tempDir = Quaternion.AngleAxis(tempRadius*tempMultiplier,Vector3.up) * tempDir;
				projectileBehaviour[projectiles.index].direction = tempDir.normalized;
				
				projectiles.Spawn(skillHandler.PlaceholderSpellHandPos,Quaternion.identity);
				
				tempMultiplier = -tempMultiplier;
				if(tempMultiplier == -1) {
					tempRadius += radius;
				}
			}
			
			float clipTime = myAnimation[animationName].length/myAnimation[animationName].speed;
			// Together, 0.9 and 0.1 cover the whole clip at its speed before the lock is released.
			yield return new WaitForSeconds(clipTime*0.9f);
			
			myAnimation.Blend(animationName,0,clipTime*0.1f);
			yield return new WaitForSeconds(clipTime*0.1f);
			
			skillHandler.SkillLocked = false;
		}
	}
}
