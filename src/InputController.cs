/*
 * Static hub that lets any caller raise spell or potion events; each is raised only when a
 * listener is subscribed.
 */
using UnityEngine;

public static class InputController
{
	public delegate void OnSpellUse(int spellIndex);
	public static event OnSpellUse onSpellUse;

	public static void UseSpell(int index)
	{
		if (onSpellUse != null)
		{
			onSpellUse(index);
		}
	}

	public delegate void OnPotionUse();
	public static event OnPotionUse onPotionUse;

	public static void UsePotion()
	{
		if (onPotionUse != null)
		{
			onPotionUse();
		}
	}
}
