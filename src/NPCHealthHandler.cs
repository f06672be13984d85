/*
 * Keeps an NPC companion's health, sets its max health from per-NPC data tables, and heals it when
 * a potion is used. While enabled, the handler subscribes to the potion event, and it adds itself
 * to PlayerStats.activeHealthHandlers in Start. Damage and healing both apply a ±10% spread and a
 * chance of a critical, show floating text, and update a health bar that hides after five seconds.
 * A lethal hit clamps health to zero, updates the bar, calls KillingBlow on the
 * NPCBasicStateMachine, and then hides the bar.
 */
using UnityEngine;
using System.Collections;

public class NPCHealthHandler : HealthHandler {
	[HideInInspector]
	public float mobHealth;
	public int npcIndex;
	public GameObject healthBarContainer;
	public UISprite healthBarUI;
	private Transform healthBarContainerTransform;
	private Vector3 healthBarContainerTransformIniRotation;
	private NPCBasicStateMachine npcSM;
	public AudioClip takingDamage;
	AudioSource[] takingDamageAS;
	private float minFillValue = 0.15f, maxFillValue = 0.7f;

	protected override void Awake() {
		// With an initial value of 100, a multiplier of 10, level 3 and a modifier of 20, this
		// gives 100 + 30 + 20 = 150.
		maxHealth = DataStore.Instance.initialHealth[npcIndex] + PlayerStats.playerLevel * DataStore.Instance.healthMultipliers[npcIndex] + PlayerStats.healthModifier[npcIndex];
		// mobHealth is overwritten here, so its inspector value is not used.
		mobHealth = maxHealth;
		healthBarContainerTransform = healthBarContainer.transform;
		healthBarContainerTransformIniRotation = new Vector3(270f, 180f, 0f);
		npcSM = GetComponent<NPCBasicStateMachine>();
		takingDamageAS = AudioSourceExtension.AttachAudioSources(takingDamageAS, takingDamage, transform, 5, false);
		takingDamageAS[0].gameObject.AddComponent<SFXListener>();
		base.Awake();
	}

	void OnEnable() {
		healthBarContainer.SetActive(false);
		// Subscribed here and unsubscribed in OnDisable, so a disabled NPC does not drink.
		InputController.onPotionUse += DrinkPotion;
	}
	void Start() {
		PlayerStats.activeHealthHandlers.Add(this);
	}
	void OnDisable() {
		InputController.onPotionUse -= DrinkPotion;
	}

	public void Update() {
		if (healthBarContainer.activeSelf)
			healthBarContainerTransform.eulerAngles = healthBarContainerTransformIniRotation;
	}

	void DrinkPotion() {
		// Heals 90% to 110% of max health, or 1.5 times that on a critical, and the result is then
		// capped at max.
		HealDamage(maxHealth, 0.1f, 1.5f);
	}

	public void HealDamage (float damage, float criticalChance = 0.1f, float criticalModifier = 1.5f) {
		// Dead NPCs cannot be healed, and no heal text is shown for them.
		if (health <= 0) return;
		StopAllCoroutines();
		damage *= Random.Range(0.9f, 1.1f);
		bool ifCritical = false;
		if (Random.Range(0f, 1f) < criticalChance) {
			ifCritical = true;
			damage *= criticalModifier;
		}
		FloatingCombatGlobal.handler.CreateHealText(myTransform.position, damage, ifCritical);
		if (health > 0) {
			health += damage;
			// Clamps to maxHealth: 140 + 30 on a 150 max gives 150.
			if (health >= maxHealth) {
				health = maxHealth;
			}
			ChangeHealth();
			StartCoroutine(SetInvisible(5f));
		}
	}

	public override void TakeDamage(float damage, bool stagger = true, float criticalChance = 0.1f, float criticalModifier = 2) {
		StopAllCoroutines();
		damage *= Random.Range(0.9f, 1.1f);
		bool ifCritical = false;
		if (Random.Range(0f, 1f) < criticalChance) {
			ifCritical = true;
			damage *= criticalModifier;
		}
		FloatingCombatGlobal.handler.CreateText(myTransform.position, damage, ifCritical, isPlayer);
		if (health > 0) {
			takingDamageAS.PlayClip();
			health -= damage;
			// Health is clamped before the bar update here, so a dead NPC's bar shows the minimum
			// fill of 0.15 just before it is hidden.
			if (health <= 0) {
				health = 0;
				ChangeHealth();
				npcSM.KillingBlow();
				healthBarContainer.SetActive(false);
			} else {
				ChangeHealth();
				StartCoroutine(SetInvisible(5f));
			}
		}
	}
	void ChangeHealth() {
		healthBarContainer.SetActive(true);
		healthBarUI.fillAmount = minFillValue + health / maxHealth * maxFillValue;
	}

	IEnumerator SetInvisible(float waitTime) {
		// The check runs only at the start. ChangeHealth has just activated the bar, so the wait
		// normally happens.
		if (healthBarContainer.activeSelf) {
			yield return new WaitForSeconds(waitTime);
			healthBarContainer.SetActive(false);
		}
	}
}
