/*
 * Keeps three pools of floating combat numbers and places the next one at a world position on
 * request: enemy damage (60 objects), player-side damage (10) and heals (10). Awake builds each
 * pool under the shared floating-text holder and caches each pooled object's FloatingCombat
 * component by index, so a call can set up an object before Spawn moves and activates it.
 */
using UnityEngine;

public class FloatingCombatHandler : MonoBehaviour {
	public GameObject floatingTextEnemies;
	public GameObject floatingTextAllies;
	public GameObject floatingTextHeals;
	ObjectRecycler floatingTextsEnemies;
	FloatingCombat[] floatingTextsEnemiesBehaviour;
	ObjectRecycler floatingAlliesTexts;
	FloatingCombat[] floatingTextsAlliesBehaviour;
	ObjectRecycler floatingHealsTexts;
	FloatingCombat[] floatingTextsHealsBehaviour;

	void Awake () {
		// Registers this instance in a static field so other code can reach it, and a later
		// handler's Awake replaces it.
		FloatingCombatGlobal.handler = this;

		floatingTextsEnemies = new ObjectRecycler ();
		floatingTextsEnemies.CreatePool (ObjectName.floatingText, "Enemies-Text", floatingTextEnemies, 60);
		// Slot i of the array holds the component of all[i], so the pool's index picks both.
		floatingTextsEnemiesBehaviour = new FloatingCombat[floatingTextsEnemies.all.Count];
		for (int i = 0; i < floatingTextsEnemies.all.Count; i++) {
			floatingTextsEnemiesBehaviour [i] = floatingTextsEnemies.all [i].GetComponent<FloatingCombat> ();
		}

		floatingAlliesTexts = new ObjectRecycler ();
		floatingAlliesTexts.CreatePool (ObjectName.floatingText, "Enemies-Text", floatingTextAllies, 10);
		floatingTextsAlliesBehaviour = new FloatingCombat[floatingAlliesTexts.all.Count];
		for (int i = 0; i < floatingAlliesTexts.all.Count; i++) {
			floatingTextsAlliesBehaviour [i] = floatingAlliesTexts.all [i].GetComponent<FloatingCombat> ();
		}

		floatingHealsTexts = new ObjectRecycler ();
		floatingHealsTexts.CreatePool (ObjectName.floatingText, "Enemies-Text", floatingTextHeals, 10);
		floatingTextsHealsBehaviour = new FloatingCombat[floatingHealsTexts.all.Count];
		for (int i = 0; i < floatingHealsTexts.all.Count; i++) {
			floatingTextsHealsBehaviour [i] = floatingHealsTexts.all [i].GetComponent<FloatingCombat> ();
		}
	}

	public void CreateText (Vector3 position, float damage, bool critical, bool isPlayer) {
		if(!isPlayer){
			// This writes to the object at the pool's current index before Spawn uses that index
			// and advances it; in the reverse order the text would go to the next object. With 60
			// objects the 61st call reuses the first.
			floatingTextsEnemiesBehaviour[floatingTextsEnemies.index].DisplayDamage(damage, critical);
			floatingTextsEnemies.Spawn(position, Quaternion.identity);
		}else{
			floatingTextsAlliesBehaviour [floatingAlliesTexts.index].DisplayDamage (damage, critical);
			floatingAlliesTexts.Spawn (position, Quaternion.identity);
		}
	}

	public void CreateHealText (Vector3 position, float damage, bool critical) {
		// Same index-then-Spawn order as CreateText, cycling through 10 objects.
		floatingTextsHealsBehaviour[floatingHealsTexts.index].DisplayDamage(damage, critical);
		floatingHealsTexts.Spawn(position, Quaternion.identity);
	}
}
