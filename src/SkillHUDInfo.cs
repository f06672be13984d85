/*
 * Per-button cooldown state that InterfaceManager fills and updates every frame.
 */
using UnityEngine;

public class SkillHUDInfo
{
	public UISprite		skillSprite;
	public Vector3		skillButtonInitialScale;
	public float		skillCooldown;
	public float		skillCooldownTimer;
}
