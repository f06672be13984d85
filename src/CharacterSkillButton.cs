/*
 * Component holding the skillIndex of a skill button, set in the Inspector.
 */
using UnityEngine;

public class CharacterSkillButton : MonoBehaviour {
	
	public int skillIndex;

	private void OnClick() {
	}
	
}
