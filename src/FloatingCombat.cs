using UnityEngine;

/// <summary>
/// The number of a floating damage text; a critical hit is marked with "!".
/// </summary>
public class FloatingCombat : MonoBehaviour {
	GUIText label;
	
	void Awake () {
		label = GetComponentInChildren<GUIText>();
	}
	
	public void DisplayDamage (float damage, bool critical) {
		label.text = Mathf.RoundToInt(damage).ToString() + (critical ? "!" : "");
	}
}
