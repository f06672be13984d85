/*
 * Keeps the health of a minion driven by a BossMedusaMinionStateMachine and shows a floating
 * health bar while it is being hit. Awake scales max health by player level and attaches the
 * damage sounds. TakeDamage applies a random spread and a possible critical, shows combat text,
 * lowers health and refreshes the bar. On a lethal hit it hides the bar and calls KillingBlow on
 * the state machine. Otherwise it hides the bar after five quiet seconds, and Update keeps the bar
 * at a fixed world rotation while it is shown.
 */
using UnityEngine;
using System.Collections;

public class MinionHealthHandler : HealthHandler {
	public float mobHealth;
	public GameObject healthBarContainer;
	public UISprite healthBarUI;
	private Transform healthBarContainerTransform;
	private Vector3 healthBarContainerTransformIniRotation;
	private BossMedusaMinionStateMachine mobSM;
	public AudioClip takingDamage;
	AudioSource[] takingDamageAS;
	private float minFillValue = 0.15f, maxFillValue = 0.7f;

	protected override void Awake() {
		// Adds 10% per player level: a mobHealth of 100 at level 5 gives 150. This is set before
		// base.Awake is called.
		maxHealth = mobHealth * (1f + PlayerStats.playerLevel * 0.1f);
		healthBarContainerTransform = healthBarContainer.transform;
		healthBarContainerTransformIniRotation = new Vector3(270f, 180f, 0f);
		mobSM = GetComponent<BossMedusaMinionStateMachine>();
		// Five sources for the same clip, but only the first one's object gets an SFXListener.
		takingDamageAS = AudioSourceExtension.AttachAudioSources(takingDamageAS, takingDamage, transform, 5, false);
		takingDamageAS[0].gameObject.AddComponent<SFXListener>();
		base.Awake();
	}

	void OnEnable() {
		healthBarContainer.SetActive(false);
	}

	public void Update() {
		// The world rotation is reset every frame, so the bar keeps one orientation however the
		// minion turns.
		if (healthBarContainer.activeSelf)
			healthBarContainerTransform.eulerAngles = healthBarContainerTransformIniRotation;
	}

	public override void TakeDamage(float damage, bool stagger = true, float criticalChance = 0.1f, float criticalModifier = 2) {
		// Cancels the pending hide from an earlier hit, so the five-second timer restarts with
		// this hit.
		StopAllCoroutines();
		// A 100 hit becomes 90 to 110, and a critical doubles it by default, for example 100 to
		// 200.
		damage *= Random.Range(0.9f, 1.1f);
		bool ifCritical = false;
		if (Random.Range(0f, 1f) < criticalChance) {
			ifCritical = true;
			damage *= criticalModifier;
		}
		// The text is shown even when health is already zero, because the check comes after it.
		FloatingCombatGlobal.handler.CreateText(myTransform.position, damage, ifCritical, isPlayer);
		// Once health has been set to zero, later hits only show text, so KillingBlow runs once.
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
			}
		}
	}
	void ChangeHealth() {
		healthBarContainer.SetActive(true);
		// Maps 0 to maxHealth onto a fill of 0.15 to 0.85. Half health gives 0.15 + 0.5 × 0.7 =
		// 0.5.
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
