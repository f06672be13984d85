/*
 * Fixed scene object names, such as the parent of the floating-text pools.
 */
using UnityEngine;

public static class ObjectName {
	public static string unitHolder = "Holder-Units";
	public static string skillHolder = "Holder-Skills";
	public static string enemySkillHolder = "Holder-Enemy-Skills";
	public static string floatingText = "Holder-Floating-Text";
}
