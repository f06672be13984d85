/*
 * Static holder for one FloatingCombatHandler reference that any code can reach.
 */
using UnityEngine;

public static class FloatingCombatGlobal
{
	public static FloatingCombatHandler 	handler;
	
}
