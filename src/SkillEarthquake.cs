/*
 * Auto-targeted skill that sends a line of ground bursts from the character toward the aim point.
 * Awake pools one damage burst and one effect per tick. SpellCast plays the animation, turns on
 * trails, then spawns bursts at even steps up to range, shaking the camera and waiting timePerTick
 * between them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillEarthquake : CharacterSkillTemplateAutoTarget {

	//Pembeda char01 dengan yg lain >> animation, trailRenderer, spellPrefab, Spell CAST.

	private NewTimedTrailRenderer[] timedRenderer;

	private ObjectRecycler earthquakeBurst;
	private DamageDealer[] earthquakeBurstBehaviour;

	private AudioSource[] audioSources;

	private ObjectRecycler earthquakeBurstEffect;

	private Vector3 initialPosition;
	private Vector3 targetPosition;
	private Vector3 burstPosition;
	private Vector3 distance;

	private float percent;

	protected override void Awake () {
		id = "Earthquake";

		base.Awake();

		timedRenderer = GetComponentsInChildren<NewTimedTrailRenderer>();

		earthquakeBurst = new ObjectRecycler();
		// Pool size is ticks rounded up, one burst per tick.
		earthquakeBurst.CreatePool(ObjectName.skillHolder, "Dante-Earhtquake", spellPrefab[0], Mathf.CeilToInt(ticks));

		earthquakeBurstBehaviour = new DamageDealer[earthquakeBurst.all.Count];
		for(int i = 0; i < earthquakeBurst.all.Count; i++){
			earthquakeBurstBehaviour[i] = earthquakeBurst.all[i].GetComponent<DamageDealer>();
			earthquakeBurstBehaviour[i].Damage = damage;
			earthquakeBurstBehaviour[i].Force = force;
			// Each pooled burst gets the skill's damage and force, and radius sets its scale.
			earthquakeBurst.all[i].transform.localScale = new Vector3(radius, radius, radius);
		}

		earthquakeBurstEffect = new ObjectRecycler();
		earthquakeBurstEffect.CreatePool(ObjectName.skillHolder, "Dante-Earhtquake-Effects", spellPrefab[1], Mathf.CeilToInt(ticks));

		audioSources = AudioSourceExtension.AttachAudioSources(audioSources, audioClip, skillHandler.MyTransform, 1);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}

	public override IEnumerator SpellCast (Vector3 position) {
		if( !skillHandler.SkillLocked && !onCooldown ) {
			skillHandler.SkillLocked = true;
			// Cooldown starts when the cast starts, and SkillLocked blocks other casts until the
			// end of this routine.
			StartCoroutine(FinishCooldown(cooldown, true));

			myAnimation.Blend(animationName, 1, 0.1f);
			// Timing is a share of the clip length: 27 percent wind-up, then 13 percent with
			// trails on before the first burst.
			yield return new WaitForSeconds(myAnimation[animationName].length*0.27f);

			for(int i = 0; i < timedRenderer.Length; i++){ timedRenderer[i].emit = true; } // < ini diluar time
			yield return new WaitForSeconds(myAnimation[animationName].length*0.13f);

			AudioSourceExtension.PlayClip(audioSources);

			initialPosition = skillHandler.PlaceholderDamageFrontGroundPos;
			// The line runs range units from the front ground point toward the target, held at
			// that point's height. From (0,0,0) toward (10,0,0) with range 8 it ends at (8,0,0).
			targetPosition = initialPosition + (position - initialPosition).normalized * range;
			targetPosition.y = initialPosition.y;

			distance = targetPosition - initialPosition;
			// Burst i lands at i/ticks of the way: with 4 ticks the bursts land at x 2, 4, 6 and
			// 8. With a fractional ticks of 3.5 only i = 1 to 3 run, the last reaching about 86
			// percent.
			for(byte i = 1; i <= ticks; i++) {
				EffectsHandler.ShakeCamera(2f);

				percent = i/ticks;
				burstPosition = initialPosition + (distance) * percent;

				// The burst's DamageDealer gets its position at the recycler's current index
				// before Spawn is called.
				earthquakeBurstBehaviour[earthquakeBurst.index].Position = burstPosition;
				earthquakeBurst.Spawn(burstPosition, Quaternion.identity);

				earthquakeBurstEffect.Spawn(burstPosition, Quaternion.Euler(270, 0, 0));

				yield return new WaitForSeconds(timePerTick);
			}

			for(int i = 0; i < timedRenderer.Length; i++){ timedRenderer[i].emit = false; } // < ini diluar time
			// After a 40 percent recovery the clip fades out over 20 percent of its length, and
			// the lock is released immediately.
			yield return new WaitForSeconds(myAnimation[animationName].length*0.4f);

			myAnimation.Blend(animationName, 0f, myAnimation[animationName].length*0.2f);

			skillHandler.SkillLocked = false;
		}
	}

}
