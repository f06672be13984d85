using UnityEngine;

/// <summary>
/// Base of every health component. Subclasses set maxHealth in their Awake and call base.Awake
/// last, which fills health.
/// </summary>
public class HealthHandler : MonoBehaviour {
	[HideInInspector]
	public float health;
	[HideInInspector]
	public float maxHealth;
	[HideInInspector]
	public bool isPlayer;
	[HideInInspector]
	public Transform myTransform;
	
	// "bladestorm" while Smashing Tornado spins, when some attacks pass over the hero.
	private string abnormalStatus = "";
	
	public float Health {
		get { return health; }
	}
	
	public float MaxHealth {
		get { return maxHealth; }
	}
	
	public string AbnormalStatus {
		get { return abnormalStatus; }
		set { abnormalStatus = value; }
	}
	
	protected virtual void Awake () {
		myTransform = transform;
		health = maxHealth;
	}
	
	/// <summary>
	/// Takes damage, multiplied by criticalModifier with a chance of criticalChance; health stops
	/// at 0.
	/// </summary>
	public virtual void TakeDamage (float damage, bool stagger = true, float criticalChance = 0.1f, float criticalModifier = 2) {
		if (Random.Range(0f, 1f) < criticalChance)
			damage *= criticalModifier;
		health = Mathf.Max(health - damage, 0);
	}
	
	/// <summary>
	/// Heals up to maxHealth; the dead stay dead.
	/// </summary>
	public void RecoverHealth (float amount) {
		if (health <= 0)
			return;
		health = Mathf.Min(health + amount, maxHealth);
	}
}
