using UnityEngine;

/// <summary>
/// Keeps the music and SFX mute flags (saved in PlayerPrefs) and tells the MusicListener and
/// SFXListener objects when their volume changes. Lives through scene loads.
/// </summary>
public class SoundHandler : MonoBehaviour {
	public delegate void VolumeChange(float volume);
	public event VolumeChange musicVolumeChange;
	public event VolumeChange sfxVolumeChange;
	
	private bool musicMuted;
	private bool sfxMuted;
	
	private static SoundHandler instance;
	public static SoundHandler Instance {
		get { return instance; }
	}
	
	/// <summary>
	/// Setting the flag saves it and sends volume 0 when muted, 1 when not.
	/// </summary>
	public bool MusicMuted {
		get { return musicMuted; }
		set {
			musicMuted = value;
			PlayerPrefs.SetInt("musicMuted", value ? 1 : 0);
			MVolume(value ? 0 : 1);
		}
	}
	
	public bool SFXMuted {
		get { return sfxMuted; }
		set {
			sfxMuted = value;
			PlayerPrefs.SetInt("sfxMuted", value ? 1 : 0);
			SFXVolume(value ? 0 : 1);
		}
	}
	
	void Awake () {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	public void MVolume (float volume) {
		if (musicVolumeChange != null)
			musicVolumeChange(volume);
	}
	
	public void SFXVolume (float volume) {
		if (sfxVolumeChange != null)
			sfxVolumeChange(volume);
	}
}
