/*
 * Keeps this object's music volume in step with SoundHandler. It tweens to a tenth of the
 * requested level, or to a tenth of PauseHandler.pausedVolume while the game is paused.
 */
using UnityEngine;

public class MusicListener : MonoBehaviour {

	void Start () {
		SoundHandler.Instance.musicVolumeChange += MusicChangeVolume;

		if (SoundHandler.Instance.MusicMuted) {
			// The starting level is set with no tween: silent when muted, otherwise 0.1.
			TweenVolume.Begin(gameObject, 0f, 0f);
		}
		else {
			TweenVolume.Begin(gameObject, 0f, 0.1f);
		}
	}

	private void MusicChangeVolume (float volume) {
		// Zero is applied directly, without the 0.1 scaling or the pause check.
		if (volume == 0f)
			TweenVolume.Begin(gameObject, 0.2f, volume);
		else {
			if (PauseHandler.Instance != null)
				if (PauseHandler.Instance.Paused) {
				TweenVolume.Begin(gameObject, 0.2f, PauseHandler.Instance.pausedVolume * 0.1f);
				}
				else {
				TweenVolume.Begin(gameObject, 0.2f, volume * 0.1f);
				}
			else
				TweenVolume.Begin(gameObject, 0.2f, volume * 0.1f);
		}
	}
	
	private void OnDestroy()
	{
		// Skips unsubscribing when SoundHandler.Instance is already null.
		if (SoundHandler.Instance != null)
			SoundHandler.Instance.musicVolumeChange -= MusicChangeVolume;
	}
}
