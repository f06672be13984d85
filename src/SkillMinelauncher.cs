/*
 * Skill that throws a line of mines, one per tick, evenly spaced from the hand out to full range
 * toward the target. Awake pools ceil(ticks×3) mines. It passes damage, force, radius and, as
 * duration, the skill's speed value into each. SpellCast locks skills, waits for the throw frame
 * and spawns a mine every timePerTick seconds. It then waits out the clip and unlocks.
 */
using UnityEngine;
using System.Collections;

public class SkillMinelauncher : CharacterSkillTemplateAutoTarget {
	
	ObjectRecycler mines;
	MineProjectileBehaviour[] minesBehaviour;
	
	AudioSource[] audioSources;
	
	Vector3 initialPosition;
	Vector3 targetPosition;
	Vector3 endPosition;
	Vector3 distance;
	float percent;
	
	protected override void Awake () {
		id = "Minelauncher";
		
		base.Awake();
		
		mines = new ObjectRecycler();
		mines.CreatePool(ObjectName.skillHolder,"Wyatt-Minelauncher",spellPrefab[0],Mathf.CeilToInt(ticks*3));
		
		minesBehaviour = new MineProjectileBehaviour[mines.all.Count];
		for(int a=0;a<mines.all.Count;a++) {
			minesBehaviour[a] = mines.all[a].GetComponent<MineProjectileBehaviour>();
			minesBehaviour[a].damage = damage;
			minesBehaviour[a].duration = speed;
			minesBehaviour[a].force = force;
			minesBehaviour[a].radius = radius;
		}
		
		audioSources = AudioSourceExtension.AttachAudioSources(audioSources,audioClip[0],skillHandler.MyTransform,3,false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	public override IEnumerator SpellCast(Vector3 position) {
		if(!onCooldown && !skillHandler.SkillLocked) {
			skillHandler.SkillLocked = true;
			StartCoroutine(FinishCooldown(cooldown, true));
			
			myAnimation.Play(animationName);
			
			yield return new WaitForSeconds(myAnimation[animationName].length*0.27f);
			
			AudioSourceExtension.PlayClip(audioSources);
			
			initialPosition = skillHandler.PlaceholderSpellHandPos;
			
			// The line always ends range units from the hand, whatever the target's distance; y is
			// flattened to hand height so spacing is horizontal.
			targetPosition = initialPosition + (position - initialPosition).normalized*range;
			targetPosition.y = initialPosition.y;
			distance = targetPosition - initialPosition;
			// With ticks 4 and range 8, mines land at 2, 4, 6 and 8 units; a fractional ticks
			// value stops at the last whole step.
			for (float i=1f;i <= ticks;i++) {
				percent = (i/ticks);
				endPosition = initialPosition + distance*percent;
				endPosition.y = skillHandler.PlaceholderDamageFrontGroundPos.y - 1.5f;
				minesBehaviour[mines.index].endPosition = endPosition;
				// Nearer mines fly higher: with ticks 4 the heights are 16, 14, 12 and 10.
				minesBehaviour[mines.index].flightHeight = 10*(1+(ticks-i)*0.2f);
				mines.Spawn(skillHandler.PlaceholderSpellHandPos,Quaternion.identity);
				yield return new WaitForSeconds(timePerTick);
			}
			
			// This wait starts only after every tick, so the lock lasts the clip length plus
			// ticks×timePerTick.
			yield return new WaitForSeconds(myAnimation[animationName].length*0.53f);
			
			myAnimation.Blend(animationName,0,myAnimation[animationName].length*0.2f);
			yield return new WaitForSeconds(myAnimation[animationName].length*0.2f);
			
			skillHandler.SkillLocked = false;
		}
	}
}
