/*
 * Status handler for bosses that sets targetSlowIntensity to 0.8 after the base setup.
 */
using UnityEngine;

public class BossStatusHandler : StatusHandler
{
	protected override void Awake(){
		base.Awake();
		targetSlowIntensity = 0.8f;
	}
}
