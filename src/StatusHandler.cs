using UnityEngine;
using System.Collections;

/// <summary>
/// Status effects on a unit. slowIntensity multiplies its movement speed: 1 is normal speed, and a
/// slow lowers it to targetSlowIntensity for a while.
/// </summary>
public class StatusHandler : MonoBehaviour {
	[HideInInspector]
	public float slowIntensity = 1f;
	[HideInInspector]
	public float targetSlowIntensity;
	
	protected virtual void Awake () {
		slowIntensity = 1f;
		targetSlowIntensity = 0.5f;
	}
	
	/// <summary>
	/// Slows for duration seconds; a new slow restarts the time.
	/// </summary>
	public void ApplySlow (float duration) {
		StopCoroutine("Slow");
		StartCoroutine("Slow", duration);
	}
	
	IEnumerator Slow (float duration) {
		slowIntensity = targetSlowIntensity;
		yield return new WaitForSeconds(duration);
		slowIntensity = 1f;
	}
}
