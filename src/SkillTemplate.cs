/*
 * Serializable per-skill data record, so Unity can show and save it in the inspector. Its id,
 * cooldown and damage fields match what CSSkillStats reads from DataStore entries.
 */
using UnityEngine;

[System.Serializable]
public class SkillTemplate {
	
	public string id;
	public float cooldown;
	public float range;
	public float damage;
	public float force;
	public float speed;
	public float radius;
	public float ticks;
	public float timePerTick;
	
	public string animationName;
	public GameObject[] spellPrefab;
	public AudioClip[] audio;
	public bool unlocked;
	
}
