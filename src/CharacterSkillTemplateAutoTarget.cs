/*
 * Skill base that picks a target before casting. If the handler has no living target, it takes the
 * nearest enemy within 30 units or drops the target. It then casts at the target and turns the
 * character toward it, or casts at the front placeholder when nothing was found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterSkillTemplateAutoTarget : CharacterSkillTemplate {

	//HARUS DIPANGGIL.
	//START - END
	public override IEnumerator Spell() {
		// Waits until the end of the frame before reading the lock and cooldown state.
		yield return new WaitForEndOfFrame();
		if( !skillHandler.SkillLocked && !onCooldown ) {
			//Jika TargetHealth lepas (Target mati/Target dibawah HP pemaksimalan skill), tembak mati skill AutoTarget
			if(skillHandler.TargetHealth == null || skillHandler.TargetHealth.Health <= 0){
				Collider[] possibleEnemies = Physics.OverlapSphere(skillHandler.MyTransformPos, 30, (int)skillHandler.LayerEnemies);
				
				float minDistance = float.PositiveInfinity;
				int index = -1;
				// Compares squared distances to skip square roots; on a tie the earlier collider
				// wins, and an empty result leaves index at -1.
				for(int i = 0; i < possibleEnemies.Length; i++) {
					float sqrLen = (possibleEnemies[i].transform.position - skillHandler.MyTransformPos).sqrMagnitude;
					if(sqrLen < minDistance){
						minDistance = sqrLen;
						index = i;
					}
				}
				
				if(index != -1){
					skillHandler.AssignTarget(possibleEnemies[index].transform);
				}else{
					skillHandler.LoseTarget(0);
				}
			}

			if(skillHandler.TargetEnemy != null) {
				StartCoroutine( SpellCast(skillHandler.TargetEnemy.position) );
				
				skillHandler.CharMover.FacingPoint = skillHandler.TargetEnemy.position;
				// Stopping before starting restarts FinishCasting, so its timing counts from this
				// cast rather than an earlier one.
				skillHandler.StopCoroutine("FinishCasting");
				skillHandler.StartCoroutine("FinishCasting");
			}else{
				// Without a target the skill still fires, aimed at the position in front of the
				// character.
				StartCoroutine( SpellCast(skillHandler.PlaceholderFrontDirectionPos) );
			}
		}
	}
	//END - START

}
