/*
 * Keeps a regular mob's health and drives its floating health bar, and reports hits and deaths to
 * the MobStateMachine on the same object. Max health grows by 30% per player level. Each hit gets
 * a ±10% spread and a chance of a critical multiplier, then floating text. While the mob is alive,
 * a hit also plays a sound, lowers health and refreshes the bar. A lethal hit hides the bar and
 * calls KillingBlow. Any other hit restarts a five-second hide timer and passes the stagger flag
 * to TookHit.
 */
using UnityEngine;
using System.Collections;

public class MobHealthHandler : HealthHandler {
	public float mobHealth;
	public GameObject healthBarContainer;
	public UISprite healthBarUI;
	private Transform healthBarContainerTransform;
	private Vector3 healthBarContainerTransformIniRotation;
	private MobStateMachine mobSM;
	public AudioClip takingDamage;
	AudioSource[] takingDamageAS;
	private float minFillValue = 0.15f, maxFillValue = 0.7f;

	protected override void Awake() {
		// A mobHealth of 100 at level 2 gives 100 × 1.6 = 160.
		maxHealth = mobHealth * (1f + PlayerStats.playerLevel * 0.3f);
		healthBarContainerTransform = healthBarContainer.transform;
		healthBarContainerTransformIniRotation = new Vector3(270f, 180f, 0f);
		mobSM = GetComponent<MobStateMachine>();
		takingDamageAS = AudioSourceExtension.AttachAudioSources(takingDamageAS, takingDamage, transform, 5, false);
		takingDamageAS[0].gameObject.AddComponent<SFXListener>();
		base.Awake();
	}

	void OnEnable() {
		healthBarContainer.SetActive(false);
	}

	public void Update() {
		// Pins the bar's world rotation each frame while it is visible.
		if (healthBarContainer.activeSelf)
			healthBarContainerTransform.eulerAngles = healthBarContainerTransformIniRotation;
	}

	public override void TakeDamage(float damage, bool stagger = true, float criticalChance = 0.1f, float criticalModifier = 2) {
		// Stops the pending hide coroutine so that each hit keeps the bar up for a full five
		// seconds.
		StopAllCoroutines();
		damage *= Random.Range(0.9f, 1.1f);
		bool ifCritical = false;
		// With the default 0.1, about one hit in ten is multiplied by criticalModifier.
		if (Random.Range(0f, 1f) < criticalChance) {
			ifCritical = true;
			damage *= criticalModifier;
		}
		FloatingCombatGlobal.handler.CreateText(myTransform.position, damage, ifCritical, isPlayer);
		// Dead mobs get the floating text only. They take no health change and no state calls.
		if (health > 0) {
			takingDamageAS.PlayClip();
			health -= damage;
			ChangeHealth();
			if (health <= 0) {
				SetInvisibleImmediate();
				health = 0;
				mobSM.KillingBlow();
			} else {
				StartCoroutine(SetInvisible(5f));
				// Only non-lethal hits reach TookHit, and stagger is passed through unchanged.
				mobSM.TookHit(stagger);
			}
		}
	}
	void ChangeHealth() {
		healthBarContainer.SetActive(true);
		// Fill runs from 0.15 at zero health to 0.85 at full health.
		healthBarUI.fillAmount = minFillValue + health / maxHealth * maxFillValue;
	}

	IEnumerator SetInvisible(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		SetInvisibleImmediate();
	}
	void SetInvisibleImmediate() {
		if (healthBarContainer.activeSelf)
			healthBarContainer.SetActive(false);
	}
}
