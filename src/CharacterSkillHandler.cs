using UnityEngine;
using System.Collections;

/// <summary>
/// The hero's skills and target. CharacterHandler adds it and sets its references; in Start it adds
/// one Skill + name component per equipped skill, answers the skill buttons and sets up the HUD.
/// </summary>
public class CharacterSkillHandler : MonoBehaviour {
	private Transform myTransform;
	private Animation myAnimation;
	private Transform myFacing;
	private CharacterStatusHandler statusHandler;
	private CharacterMover charMover;
	private GameObject damageCollider;
	private Transform placeholderDamageFront;
	private Transform placeholderDamageFrontGround;
	private Transform placeholderSpellHand;
	private Transform placeholderFrontDirection;
	
	private Transform targetEnemy;
	private HealthHandler targetHealth;
	private LayerMask layerEnemies;
	private bool skillLocked;
	
	private CharacterSkillTemplate[] skills;
	
	// How long the hero keeps facing the target of a cast.
	private float castFacingTime = 1f;
	
	public Transform MyTransform { get { return myTransform; } set { myTransform = value; } }
	public Animation MyAnimation { get { return myAnimation; } set { myAnimation = value; } }
	public Transform MyFacing { set { myFacing = value; } }
	public CharacterStatusHandler StatusHandlerComp { set { statusHandler = value; } }
	public CharacterMover CharMover { get { return charMover; } set { charMover = value; } }
	public GameObject DamageCollider { get { return damageCollider; } set { damageCollider = value; } }
	public Transform PlaceholderDamageFront { set { placeholderDamageFront = value; } }
	public Transform PlaceholderDamageFrontGround { set { placeholderDamageFrontGround = value; } }
	public Transform PlaceholderSpellHand { set { placeholderSpellHand = value; } }
	public Transform PlaceholderFrontDirection { set { placeholderFrontDirection = value; } }
	
	public Vector3 MyTransformPos { get { return myTransform.position; } }
	public Vector3 PlaceholderDamageFrontPos { get { return placeholderDamageFront.position; } }
	public Vector3 PlaceholderDamageFrontGroundPos { get { return placeholderDamageFrontGround.position; } }
	public Vector3 PlaceholderSpellHandPos { get { return placeholderSpellHand.position; } }
	public Vector3 PlaceholderFrontDirectionPos { get { return placeholderFrontDirection.position; } }
	
	public Transform TargetEnemy { get { return targetEnemy; } }
	public HealthHandler TargetHealth { get { return targetHealth; } }
	public LayerMask LayerEnemies { get { return layerEnemies; } }
	public bool SkillLocked { get { return skillLocked; } set { skillLocked = value; } }
	
	void Start () {
		layerEnemies = (1 << LayerMask.NameToLayer("Enemy")) | (1 << LayerMask.NameToLayer("Boss"));
		
		skills = new CharacterSkillTemplate[PlayerStats.equippedSkills.Length];
		for (int i = 0; i < skills.Length; i++) {
			skills[i] = (CharacterSkillTemplate)gameObject.AddComponent("Skill" + PlayerStats.equippedSkills[i]);
			skills[i].slot = i;
			
			SkillHUDInfo info = new SkillHUDInfo();
			info.skillCooldown = skills[i].cooldown;
			InterfaceManager.Instance.skillInfo[i] = info;
		}
		InputController.onSpellUse += UseSpell;
		
		InterfaceManager.Instance.SkillHandler = this;
		InterfaceManager.Instance.AssignCooldowns();
	}
	
	void OnDestroy () {
		InputController.onSpellUse -= UseSpell;
	}
	
	void UseSpell (int index) {
		skills[index].StartCoroutine(skills[index].Spell());
	}
	
	public void AssignTarget (Transform enemy) {
		targetEnemy = enemy;
		targetHealth = enemy.GetComponent<HealthHandler>();
	}
	
	/// <summary>
	/// Drops the target; the hero stops facing it after delay seconds.
	/// </summary>
	public void LoseTarget (float delay) {
		targetEnemy = null;
		targetHealth = null;
		StopCoroutine("FinishCasting");
		StartCoroutine(EndFacing(delay));
	}
	
	/// <summary>
	/// Sent by a boss that can't be targeted any more.
	/// </summary>
	public void RemoveTarget () {
		LoseTarget(0);
	}
	
	/// <summary>
	/// Started by name after each cast at a target, so a new cast restarts the time.
	/// </summary>
	public IEnumerator FinishCasting () {
		return EndFacing(castFacingTime);
	}
	
	IEnumerator EndFacing (float delay) {
		yield return new WaitForSeconds(delay);
		charMover.FacingPoint = Vector3.zero;
	}
}
