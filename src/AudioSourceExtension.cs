using UnityEngine;
using System.Collections;

/// <summary>
/// Pools of audio sources for one sound: AttachAudioSources puts them on a new child of the
/// parent, PlayClip plays the next free one so the same sound can overlap itself.
/// </summary>
public static class AudioSourceExtension {
	public static AudioSource[] AttachAudioSources (this AudioSource[] sources, AudioClip clip, Transform parent, float count = 1, bool loop = false) {
		return AttachAudioSources(sources, new AudioClip[] { clip }, parent, count, loop);
	}
	
	/// <summary>
	/// Adds count sources for each clip to one new child of parent. Callers put their volume
	/// listener on the child of element [0].
	/// </summary>
	public static AudioSource[] AttachAudioSources (this AudioSource[] sources, AudioClip[] clips, Transform parent, float count = 1, bool loop = false) {
		GameObject holder = new GameObject("AudioSources");
		holder.transform.parent = parent;
		holder.transform.localPosition = Vector3.zero;
		int perClip = Mathf.Max((int)count, 1);
		sources = new AudioSource[clips.Length * perClip];
		for (int i = 0; i < sources.Length; i++) {
			sources[i] = holder.AddComponent<AudioSource>();
			sources[i].clip = clips[i / perClip];
			sources[i].loop = loop;
			sources[i].playOnAwake = false;
		}
		return sources;
	}
	
	/// <summary>
	/// Plays the first source that is not playing; when all are busy, restarts the first.
	/// </summary>
	public static AudioSource PlayClip (this AudioSource[] sources) {
		for (int i = 0; i < sources.Length; i++) {
			if (!sources[i].isPlaying) {
				sources[i].Play();
				return sources[i];
			}
		}
		sources[0].Play();
		return sources[0];
	}
	
	/// <summary>
	/// Plays for duration seconds, looping if asked, then stops or fades out.
	/// </summary>
	public static IEnumerator PlayClip (this AudioSource[] sources, float duration, bool loop = false, bool fadeOut = false) {
		AudioSource source = PlayClip(sources);
		bool wasLooping = source.loop;
		source.loop = loop || wasLooping;
		yield return new WaitForSeconds(duration);
		source.loop = wasLooping;
		if (fadeOut) {
			IEnumerator fade = FadeOut(source);
			while (fade.MoveNext())
				yield return fade.Current;
		}
		else
			source.Stop();
	}
	
	public static void StopAllClips (this AudioSource[] sources) {
		for (int i = 0; i < sources.Length; i++)
			sources[i].Stop();
	}
	
	/// <summary>
	/// Fades every playing source to silence over half a second, stops it and restores its volume.
	/// </summary>
	public static IEnumerator FadeOutClips (this AudioSource[] sources) {
		for (int i = 0; i < sources.Length; i++) {
			if (sources[i].isPlaying) {
				IEnumerator fade = FadeOut(sources[i]);
				while (fade.MoveNext())
					yield return fade.Current;
			}
		}
	}
	
	static IEnumerator FadeOut (AudioSource source) {
		float volume = source.volume;
		for (float t = 0; t < 0.5f; t += Time.deltaTime) {
			source.volume = volume * (1 - t / 0.5f);
			yield return null;
		}
		source.Stop();
		source.volume = volume;
	}
}
