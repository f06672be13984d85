/*
 * Bear behaviour built on MobStateMachine. Awake builds three pools of damage volumes from the
 * same damageDealer prefab, one per swing. Each volume gets level-scaled damage and force and a
 * uniform scale from its radius. Awake also adds a pool of effects for the heavy third swing and
 * three groups of audio sources. MobBearsAnimator calls SpawnAttack once per hit and reads the
 * audio and trail properties.
 */
using UnityEngine;

public class MobBearsStateMachine : MobStateMachine {
	
	public Transform placeholderDamageFront;
	public Transform placeholderBashPos;
	
	public GameObject damageDealer;
	
	public AudioClip swooshEffect;
	private AudioSource[] swooshEffectAS;
	public AudioClip attackLightEffect;
	private AudioSource[] attackLightEffectAS;
	public AudioClip attackHeavyEffect;
	private AudioSource[] attackHeavyEffectAS;
	
	// Skill #1
	public float attack01Damage;
	public float attack01Force;
	public float attack01Radius;
	private ObjectRecycler attack01Pool;
	private DamageDealer[] attack01Behaviour;
	
	// Skill #2
	public float attack02Damage;
	public float attack02Force;
	public float attack02Radius;
	private ObjectRecycler attack02Pool;
	private DamageDealer[] attack02Behaviour;

	// Skill #3
	public float attack03Damage;
	public float attack03Force;
	public float attack03Radius;
	public GameObject attack03Prefab;
	private ObjectRecycler attack03Pool;
	private DamageDealer[] attack03Behaviour;
	private ObjectRecycler attack03PrefabPool;

	private NewTimedTrailRenderer[] trailRenderer;
	
	private MobBearsAnimator bearsAnimator;

	public AudioSource[] SwooshEffectAS { get{ return swooshEffectAS; } }
	public AudioSource[] AttackLightEffectAS { get{ return attackLightEffectAS; } }
	public AudioSource[] AttackHeavyEffectAS { get{ return attackHeavyEffectAS; } }
	public NewTimedTrailRenderer[] TTrailRenderer { get{ return trailRenderer; } }

	//-------------------------------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();
		
		// Collects every NewTimedTrailRenderer under the bear; the animator toggles them together
		// during the attack.
		trailRenderer = GetComponentsInChildren<NewTimedTrailRenderer>();
		
		bearsAnimator = GetComponent<MobBearsAnimator>();
		
		// Skill #1
		attack01Pool = new ObjectRecycler();
		attack01Pool.CreatePool(ObjectName.enemySkillHolder, "Bears-Slash01", damageDealer, 2);
		
		attack01Behaviour = new DamageDealer[attack01Pool.all.Count];
		for(int i = 0; i < attack01Pool.all.Count; i++)
		{
			attack01Behaviour[i] = attack01Pool.all[i].GetComponent<DamageDealer>();
			// Same scaling as the dragon, 1 + 0.1 per level: 30 base damage at level 2 becomes 36.
			attack01Behaviour[i].Damage = attack01Damage * (1f + PlayerStats.playerLevel * 0.1f);
			attack01Behaviour[i].Force = attack01Force;
			// The radius becomes a uniform local scale on the pooled volume.
			attack01Behaviour[i].gameObject.transform.localScale = new Vector3(attack01Radius, attack01Radius, attack01Radius);
		}
		
		// Skill #2
		attack02Pool = new ObjectRecycler();
		attack02Pool.CreatePool(ObjectName.enemySkillHolder, "Bears-Slash02", damageDealer, 2);
		
		attack02Behaviour = new DamageDealer[attack02Pool.all.Count];
		for(int i = 0; i < attack02Pool.all.Count; i++)
		{
			attack02Behaviour[i] = attack02Pool.all[i].GetComponent<DamageDealer>();
			attack02Behaviour[i].Damage = attack02Damage * (1f + PlayerStats.playerLevel * 0.1f);
			attack02Behaviour[i].Force = attack02Force;
			attack02Behaviour[i].gameObject.transform.localScale = new Vector3(attack02Radius, attack02Radius, attack02Radius);
		}

		// Skill #3
		attack03Pool = new ObjectRecycler();
		attack03Pool.CreatePool(ObjectName.enemySkillHolder, "Bears-Slash03", damageDealer, 2);
		
		attack03Behaviour = new DamageDealer[attack03Pool.all.Count];
		for(int i = 0; i < attack03Pool.all.Count; i++)
		{
			attack03Behaviour[i] = attack03Pool.all[i].GetComponent<DamageDealer>();
			attack03Behaviour[i].Damage = attack03Damage * (1f + PlayerStats.playerLevel * 0.1f);
			attack03Behaviour[i].Force = attack03Force;
			attack03Behaviour[i].gameObject.transform.localScale = new Vector3(attack03Radius, attack03Radius, attack03Radius);
		}
		
		attack03PrefabPool = new ObjectRecycler();
		attack03PrefabPool.CreatePool(ObjectName.enemySkillHolder, "Bears-Slash03-Effects", attack03Prefab, 2);


		// Handler Audio Sources
		swooshEffectAS = AudioSourceExtension.AttachAudioSources(swooshEffectAS, swooshEffect, myTransform, 6, false);
		swooshEffectAS[0].gameObject.AddComponent<SFXListener>();

		attackLightEffectAS = AudioSourceExtension.AttachAudioSources(attackLightEffectAS, attackLightEffect, myTransform, 4, false);
		attackLightEffectAS[0].gameObject.AddComponent<SFXListener>();

		attackHeavyEffectAS = AudioSourceExtension.AttachAudioSources(attackHeavyEffectAS, attackHeavyEffect, myTransform, 2, false);
		attackHeavyEffectAS[0].gameObject.AddComponent<SFXListener>();
	}
	
	//-------------------------------------------------------------------------------
	protected override void AttackTarget()
	{
		// There is no range or cooldown check here. Only characterBusy prevents repeat calls, and
		// it is set before PlayAttack's first yield, when its CharacterInAction coroutine starts.
		Attack();
	}
	
	private void Attack()
	{
		StartCoroutine(bearsAnimator.PlayAttack());
	}
	
	//-------------------------------------------------------------------------------
	public void SpawnAttack(int index)
	{
		// The index is the hit number sent by MobBearsAnimator; any other value spawns nothing.
		switch(index)
		{
		case 0:
			// The bear's position is stored on the volume at the pool's current index, while the
			// volume itself appears at the front placeholder.
			attack01Behaviour[attack01Pool.index].Position = myTransform.position;
			attack01Pool.Spawn(placeholderDamageFront.position, Quaternion.identity);
			break;
		case 1:
			attack02Behaviour[attack02Pool.index].Position = myTransform.position;
			attack02Pool.Spawn(placeholderDamageFront.position, Quaternion.identity);
			break;
		case 2:
			attack03Behaviour[attack03Pool.index].Position = myTransform.position;
			attack03Pool.Spawn(placeholderDamageFront.position, Quaternion.identity);
			// Only the heavy third hit also spawns the bash effect, at its own placeholder.
			attack03PrefabPool.Spawn(placeholderBashPos.position, Quaternion.identity);
			break;
		}
	}

	//-------------------------------------------------------------------------------
	public override void KillingBlow()
	{
		base.KillingBlow();
		GlobalStats.BearsKill();
	}
}
