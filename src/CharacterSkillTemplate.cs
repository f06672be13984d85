using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the hero's skills. Each skill sets id and calls base.Awake, which copies its
/// SkillTemplate from DataStore; the damage grows with the weapon and the player level.
/// </summary>
public class CharacterSkillTemplate : MonoBehaviour {
	[HideInInspector]
	public string id;
	[HideInInspector]
	public int slot;
	
	protected CharacterSkillHandler skillHandler;
	protected Animation myAnimation;
	protected string animationName;
	
	[HideInInspector]
	public float cooldown;
	protected float range;
	protected float damage;
	protected float force;
	protected float speed;
	protected float radius;
	protected float ticks;
	protected float timePerTick;
	protected GameObject[] spellPrefab;
	protected AudioClip[] audioClip;
	
	protected bool onCooldown;
	
	protected virtual void Awake () {
		skillHandler = GetComponent<CharacterSkillHandler>();
		myAnimation = skillHandler.MyAnimation;
		
		SkillTemplate template = null;
		for (int i = 0; i < DataStore.Instance.skillList.Length; i++) {
			if (DataStore.Instance.skillList[i].id == id)
				template = DataStore.Instance.skillList[i];
		}
		animationName = template.animationName;
		cooldown = template.cooldown;
		range = template.range;
		damage = template.damage * (PlayerStats.damageModifier[PlayerStats.selectedCharacter] + PlayerStats.playerLevel * 0.1f);
		force = template.force;
		speed = template.speed;
		radius = template.radius;
		ticks = template.ticks;
		timePerTick = template.timePerTick;
		spellPrefab = template.spellPrefab;
		audioClip = template.audio;
	}
	
	/// <summary>
	/// Casts toward the target, facing it while casting, or else toward the point in front.
	/// </summary>
	public virtual IEnumerator Spell () {
		if (skillHandler.TargetEnemy != null) {
			StartCoroutine(SpellCast(skillHandler.TargetEnemy.position));
			skillHandler.CharMover.FacingPoint = skillHandler.TargetEnemy.position;
			skillHandler.StopCoroutine("FinishCasting");
			skillHandler.StartCoroutine("FinishCasting");
		} else {
			StartCoroutine(SpellCast(skillHandler.PlaceholderFrontDirectionPos));
		}
		yield break;
	}
	
	public virtual IEnumerator SpellCast (Vector3 position) {
		yield break;
	}
	
	/// <summary>
	/// Keeps the skill on cooldown for time seconds while its button shrinks and grows back. With
	/// setLength the button's full cooldown becomes time too: the HUD took it from the data before
	/// Fireball and Autoshot set their cooldown in Start.
	/// </summary>
	protected IEnumerator FinishCooldown (float time, bool setLength) {
		onCooldown = true;
		if (setLength)
			InterfaceManager.Instance.skillInfo[slot].skillCooldown = time;
		InterfaceManager.Instance.skillInfo[slot].skillCooldownTimer = time;
		yield return new WaitForSeconds(time);
		onCooldown = false;
	}
}
