/*
 * Skill that lobs one pooled grenade per cast at a ground point clamped to range. Awake pools
 * three grenades and copies damage, force and radius into each. SpellCast locks skills, starts the
 * cooldown and waits for the throw frame. It then computes the landing spot and arc height and
 * spawns the grenade. Finally it waits out the rest of the clip before unlocking.
 */
using UnityEngine;
using System.Collections;

public class SkillGrenadelauncher : CharacterSkillTemplateAutoTarget {
	
	ObjectRecycler grenades;
	GrenadeProjectileBehaviour[] grenadeBehaviour;
	
	AudioSource[] audioSources;
	
	float squareDistance;
	Vector3 initialPosition;
	Vector3 targetPosition;
	
	protected override void Awake () {
		id = "Grenadelauncher";
		
		base.Awake();
		
		grenades = new ObjectRecycler();
		grenades.CreatePool(ObjectName.skillHolder,"Wyatt-Grenadelauncher",spellPrefab[0],3);
		
		grenadeBehaviour = new GrenadeProjectileBehaviour[grenades.all.Count];
		for(int a=0;a<grenades.all.Count;a++) {
			grenadeBehaviour[a] = grenades.all[a].GetComponent<GrenadeProjectileBehaviour>();
			grenadeBehaviour[a].damage = damage;
			grenadeBehaviour[a].force = force;
			grenadeBehaviour[a].radius = radius;
		}
		
		audioSources = AudioSourceExtension.AttachAudioSources(audioSources,audioClip[0],skillHandler.MyTransform,3,false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	public override IEnumerator SpellCast(Vector3 position) {
		if(!onCooldown && !skillHandler.SkillLocked) {
			skillHandler.SkillLocked = true;
			StartCoroutine(FinishCooldown(cooldown, true));
			
			myAnimation.Play(animationName);
			
			// 0.27, then 0.53, then 0.2 of the clip length add up to one full length, not divided
			// by the clip's speed.
			yield return new WaitForSeconds(myAnimation[animationName].length*0.27f);
			
			AudioSourceExtension.PlayClip(audioSources);
			
			initialPosition = skillHandler.PlaceholderSpellHandPos;
			
			// The distance is measured from the character but the clamp from the hand: with range
			// 10 and a target 15 units away, the grenade lands 10 units from the hand along the
			// aim line, and squareDistance becomes 100.
			squareDistance = (position - skillHandler.MyTransformPos).sqrMagnitude;
			if(squareDistance > range*range) {
				targetPosition = initialPosition + (position - initialPosition).normalized*range;
				squareDistance = range*range;
			}
			else {
				targetPosition = position;
			}
			// The landing height is taken from the front ground placeholder, whatever the target's
			// own height.
			targetPosition.y = skillHandler.PlaceholderDamageFrontGroundPos.y;
			
			grenadeBehaviour[grenades.index].endPosition = targetPosition;
			// Arc height runs from 5 at point blank to 10 at full range: a target 5 units away
			// with range 10 gives squareDistance 25 and height 5×1.25=6.25.
			grenadeBehaviour[grenades.index].flightHeight = 5*(1+squareDistance/(range*range));
			
			grenades.Spawn(skillHandler.PlaceholderSpellHandPos,Quaternion.identity);
		
			yield return new WaitForSeconds(myAnimation[animationName].length*0.53f);
			
			myAnimation.Blend(animationName,0,myAnimation[animationName].length*0.2f);
			yield return new WaitForSeconds(myAnimation[animationName].length*0.2f);
			
			skillHandler.SkillLocked = false;
		}
	}
}
