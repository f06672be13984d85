/*
 * Boss health with a world-space bar. Each hit gets a random roll and a possible critical, shows
 * floating text, updates the bar and is reported to the BossStateMachine on the same object:
 * KillingBlow at zero health, TookHit otherwise. The bar appears on each hit and hides five
 * seconds after the last one.
 */
using UnityEngine;
using System.Collections;

public class BossHealthHandler : HealthHandler {	
	public float bossHealth;
	public GameObject healthBarContainer;
	public UISprite healthBarUI;
	private Transform healthBarContainerTransform;
	private Vector3 healthBarContainerTransformIniRotation;
	private BossStateMachine bossSM;
	
	public AudioClip takingDamage;
	private AudioSource[] takingDamageAS;
	
	[HideInInspector] public float resistance = 1;
	private float minFillValue = 0.15f;
	private float maxFillValue = 0.7f;
	
	protected override void Awake () {
		// Each player level adds 30%: bossHealth 1000 at level 2 gives 1000 × 1.6 = 1600.
		maxHealth = bossHealth * (1 + PlayerStats.playerLevel * 0.3f);
		healthBarContainerTransform = healthBarContainer.transform;
		healthBarContainerTransformIniRotation = new Vector3(270f, 180f, 0f);
		bossSM = GetComponent<BossStateMachine>();
		
		takingDamageAS = AudioSourceExtension.AttachAudioSources(takingDamageAS, takingDamage, base.transform, 5, false);
		takingDamageAS[0].gameObject.AddComponent<SFXListener>();
		
		base.Awake();
	}
	
	void OnEnable(){
		healthBarContainer.SetActive(false);
	}
	
	public void Update(){
		if(healthBarContainer.activeSelf){
			// The angles are reset every frame so the bar keeps one world orientation as the boss
			// turns.
			healthBarContainerTransform.eulerAngles = healthBarContainerTransformIniRotation;
		}
	}
	
	public override void TakeDamage (float damage, bool stagger = true, float criticalChance = 0.1f, float criticalModifier = 2) {
		// Cancels the pending hide, so each hit restarts the five-second timer.
		StopAllCoroutines();
		
		damage *= Random.Range(0.9f, 1.1f) * resistance;
		bool isCritical = false;
		if(Random.Range(0f, 1f) < criticalChance){
			isCritical = true;
			damage *= criticalModifier;
		}
		FloatingCombatGlobal.handler.CreateText(myTransform.position, damage, isCritical, isPlayer);
		
		// The text still shows on a dead boss, but returning here keeps KillingBlow from being
		// sent a second time.
		if(health <= 0)	return;
		
		AudioSourceExtension.PlayClip(takingDamageAS);		
		
		health -= damage;
		ChangeHealth();
		if(health <= 0){			
			SetInvisibleImmediate();
			health = 0;
			bossSM.KillingBlow();
		}
		else{			
			StartCoroutine(SetInvisible(5));
			bossSM.TookHit(stagger);
		}
	}
	
	private void ChangeHealth(){
		healthBarContainer.SetActive(true);
		// Health maps into 0.15–0.85 of the sprite: half health gives 0.15 + 0.35 = 0.5.
		healthBarUI.fillAmount = minFillValue + (health/maxHealth * maxFillValue);
	}
	
	private IEnumerator SetInvisible(float waitTime){
		yield return new WaitForSeconds(waitTime);
		SetInvisibleImmediate();
	}
	
	private void SetInvisibleImmediate(){
		if(healthBarContainer.activeSelf){
			healthBarContainer.SetActive(false);
		}
	}
}
