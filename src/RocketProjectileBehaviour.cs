/*
 * Pooled rocket that launches whenever it is enabled with a non-zero direction. On each launch it
 * randomly becomes a regular or a bonus shot, each with its own emitters and explosion. On any
 * collision it damages and pushes every collider on the enemy layers inside a sphere. The regular
 * shot hits harder in the base radius; the bonus shot deals base damage in a sphere half again as
 * wide. Destruction plays the hit sound, hides the rocket, stops the active emitters and plays the
 * matching explosion. It then starts SetActiveTimed with a four-second delay.
 */
using UnityEngine;
using System.Collections;

public class RocketProjectileBehaviour : MissileProjectileTemplate {
	/// <summary>
	/// 1 marks the regular shot and 2 the bonus shot; only OnEnable assigns it.
	/// </summary>
	int randomShot;
	
	public LayerMask layerEnemies;
	
	public Renderer myRenderer;
	
	public ParticleSystem[] rocketRegular;
	private float[] rocketRegularER;
	public ParticleSystem rocketRegularExplosion;
	
	public ParticleSystem[] rocketBonus;
	private float[] rocketBonusER;
	public ParticleSystem rocketBonusExplosion;
	
	public AudioClip hitClip;
	AudioSource[] audioSources;
	
	Vector3 tempDir;
	bool destroyed;
	Vector3 initialPos;
	
	Collider[] affectedEnemies;
	
	protected override void Awake () {
		base.Awake();
		
		// The loop walks rocketRegular's length and also indexes rocketBonus with it, so
		// rocketBonus needs at least that many entries.
		rocketRegularER = new float[rocketRegular.Length];
		rocketBonusER = new float[rocketBonus.Length];
		for(int a=0;a<rocketRegular.Length;a++) {
			rocketRegularER[a] = rocketRegular[a].emissionRate;
			rocketRegular[a].emissionRate = 0;
			
			rocketBonusER[a] = rocketBonus[a].emissionRate;
			rocketBonus[a].emissionRate = 0;
		}
		
		audioSources = AudioSourceExtension.AttachAudioSources(audioSources,hitClip,transform,1,false);
		audioSources[0].gameObject.AddComponent<SFXListener>();
	}
	
	protected override void OnEnable() {
		base.OnEnable();
		
		if(direction != Vector3.zero) {
			initialPos = myTransform.position;
			myCollider.enabled = true;	
			myRigidbody.AddForce(direction*speed,ForceMode.VelocityChange);
			
			myRenderer.enabled = true;
			
			// Random.Range(0,2) returns 0 or 1, an even split between the two kinds.
			if(Random.Range(0,2) == 0) {
				randomShot = 1;
				for(int a=0;a<rocketRegular.Length;a++) {
					rocketRegular[a].emissionRate = rocketRegularER[a];
				}
			}
			else {
				randomShot = 2;
				for(int a=0;a<rocketBonus.Length;a++) {
					rocketBonus[a].emissionRate = rocketBonusER[a];
				}
			}
			
			destroyed = false;
			StartCoroutine(CheckMaxDistance());
		}
	}
	IEnumerator CheckMaxDistance() {
		while(!destroyed) {
			// Past range units from the launch point, polled every 0.2 s, the rocket destroys
			// itself.
			if((myTransform.position - initialPos).sqrMagnitude > range*range) {
				Destruction();	
			}
			yield return new WaitForSeconds(0.2f);	
		}
	}
	

	void OnCollisionEnter() {
		if(randomShot == 1) {
			if(PlayerStats.selectedCharacter == (int)PlayerStats.CharacterName.WYATT) {
				CoroutineManager.Instance.StartCoroutine(PlayerStats.WyattSkillUse());
			}
			// Regular shot: with damage 40 and radius 4, every enemy within 4 units takes 60 and
			// the plain force.
			affectedEnemies = Physics.OverlapSphere(myTransform.position,radius,layerEnemies);
			for (int a = 0; a < affectedEnemies.Length; a++) {
				HealthHandler hHandler =  affectedEnemies[a].gameObject.GetComponent<HealthHandler>();
				hHandler.TakeDamage(damage*1.5f,true,0.1f,2f);
				if(hHandler.Health <= 0) {
					GlobalStats.RocketlauncherKill();
					GlobalStats.WyattKill();
				}
				affectedEnemies[a].rigidbody.AddExplosionForce(force,myTransform.position,radius);
			}
		}
		else {
			if(PlayerStats.selectedCharacter == (int)PlayerStats.CharacterName.WYATT) {
				CoroutineManager.Instance.StartCoroutine(PlayerStats.WyattSkillUse());
			}
			// Bonus shot: with radius 4, the sphere reaches 6 units, and force is ×1.5 but damage
			// stays 40. Each collider hit needs a HealthHandler and a rigidbody, or the calls
			// below throw.
			affectedEnemies = Physics.OverlapSphere(myTransform.position,(radius*1.5f),layerEnemies);
			for (int a = 0; a < affectedEnemies.Length; a++) {
				HealthHandler hHandler =  affectedEnemies[a].gameObject.GetComponent<HealthHandler>();
				hHandler.TakeDamage(damage,true,0.1f,2f);
				if(hHandler.Health <= 0) {
					GlobalStats.RocketlauncherKill();
					GlobalStats.WyattKill();
				}
				affectedEnemies[a].rigidbody.AddExplosionForce(force*1.5f,myTransform.position,radius*1.5f);
			}
		}
		Destruction();
	}
	
	protected override void Destruction() {
		base.Destruction();
		
		// The sound plays on every destruction, including range expiry, not only on impact.
		AudioSourceExtension.PlayClip(audioSources);
		
		destroyed = true;
		myRenderer.enabled = false;
		myCollider.enabled = false;
		
		// randomShot chooses which emitter set is silenced and which explosion plays, matching the
		// choice made in OnEnable.
		if(randomShot == 1) {
			for(int a=0;a<rocketRegular.Length;a++) {
				rocketRegular[a].emissionRate = 0;
			}
			
			rocketRegularExplosion.Play(true);
		}
		else {
			for(int a=0;a<rocketBonus.Length;a++) {
				rocketBonus[a].emissionRate = 0;
			}
			
			rocketBonusExplosion.Play(true);
		}
		myRigidbody.velocity = Vector3.zero;
		StartCoroutine(SetActiveTimed(4.0f));	
	}
}
