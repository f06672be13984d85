using UnityEngine;

/// <summary>
/// A pooled hit volume. The spawner sets Damage, Force and Position before Spawn activates it; in
/// the first physics step after activation it hurts the other side inside its radius (its scale),
/// pushes them away from Position, and deactivates itself for its pool. A pool that fills up
/// activates and puts away each volume at once, so that hits nothing. A volume on the Players
/// layer hits the Enemy and Boss layers; any other hits Players. A hero skill's volume names the
/// skill in skillName, and its hits count for Dante's skill use and kills.
/// </summary>
public class DamageDealer : MonoBehaviour {
	public string skillName = "";
	
	private float damage;
	private float force;
	private Vector3 position;
	
	public float Damage { get { return damage; } set { damage = value; } }
	public float Force { get { return force; } set { force = value; } }
	public Vector3 Position { get { return position; } set { position = value; } }
	
	void FixedUpdate () {
		int layerTargets = gameObject.layer == 10 ? (1 << 11) | (1 << 23) : 1 << 10;
		Collider[] hits = Physics.OverlapSphere(transform.position, transform.localScale.x, layerTargets);
		for (int i = 0; i < hits.Length; i++) {
			HealthHandler target = hits[i].GetComponent<HealthHandler>();
			if (target == null || target.Health <= 0)
				continue;
			target.TakeDamage(damage);
			if (skillName != "") {
				CoroutineManager.Instance.StartCoroutine(PlayerStats.DanteSkillUse());
				if (target.Health <= 0)
					CountKill();
			}
			if (hits[i].rigidbody != null)
				hits[i].rigidbody.AddForce((hits[i].transform.position - position).normalized * force, ForceMode.Impulse);
		}
		gameObject.SetActive(false);
	}
	
	void CountKill () {
		switch (skillName) {
			case "Slash": GlobalStats.SlashKill(); break;
			case "Groundbash": GlobalStats.GroundbashKill(); break;
			case "Smashingtornado": GlobalStats.SmashingTornadoKill(); break;
			case "Earthquake": GlobalStats.EarthquakeKill(); break;
		}
		GlobalStats.DanteKill();
	}
}
