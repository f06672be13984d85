using UnityEngine;

public static class EffectsHandler {
	/// <summary>
	/// Shakes the main camera, when it follows the hero.
	/// </summary>
	public static void ShakeCamera (float intensity) {
		if (Camera.main == null)
			return;
		CameraSmoothFollow follow = Camera.main.GetComponent<CameraSmoothFollow>();
		if (follow != null)
			follow.Shake(intensity);
	}
}
