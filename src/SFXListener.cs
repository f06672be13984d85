/*
 * Keeps this object's audio volume in step with the global sound-effect setting. Awake sets the
 * volume instantly from the mute state and subscribes to volume changes, and OnDestroy
 * unsubscribes if SoundHandler still exists.
 */
using UnityEngine;

public class SFXListener : MonoBehaviour {

	void Awake(){
		SoundHandler.Instance.sfxVolumeChange += SFXChangeVolume;
		if(!SoundHandler.Instance.SFXMuted){
			TweenVolume.Begin(gameObject, 0, 1);
		}
		else{
			TweenVolume.Begin(gameObject, 0, 0);
		}
	}
	
	/// <summary>
	/// A volume of 0 applies instantly. Other values tween over 0.2s, using pausedVolume instead
	/// while a PauseHandler exists and reports paused.
	/// </summary>
	void SFXChangeVolume(float volume){
		if(volume==0){
			TweenVolume.Begin(gameObject, 0, volume);
		}
		else{
			if(PauseHandler.Instance!=null){
				if(!PauseHandler.Instance.Paused){
					TweenVolume.Begin(gameObject, 0.2f, volume);
				}
				else{
					TweenVolume.Begin(gameObject, 0.2f, PauseHandler.Instance.pausedVolume);					
				}
			}
			else{				
				TweenVolume.Begin(gameObject, 0.2f, volume);
			}
		}
	}
	
	void OnDestroy(){
		if(SoundHandler.Instance != null){
			SoundHandler.Instance.sfxVolumeChange -= SFXChangeVolume;
		}
	}
}
