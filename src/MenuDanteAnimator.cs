/*
 * Plays Dante's menu sound effects in sync with the menu idle animation. OnEnable rewinds that
 * clip and starts a coroutine that plays sounds at fixed shares of the clip length. The waits add
 * up to exactly one clip length before the coroutine restarts itself. Typing runs from 26.8% to
 * 48% of the clip, and three hits land at 58.6%, 61.4% and 63.7%.
 */
using UnityEngine;
using System.Collections;

public class MenuDanteAnimator : GenericMenuCharacterAnimator
{
	public AudioClip typingClip;
	AudioSource[] typingClipAS;
	
	public AudioClip hitClip;
	AudioSource[] hitClipAS;

	protected void OnEnable ()
	{
		animMenuIdle.time = 0;
		// The coroutine's first wait gives the audio sources below time to be attached before they
		// are first used.
		StartCoroutine(PlaySounds());

		typingClipAS = AudioSourceExtension.AttachAudioSources(typingClipAS, typingClip, transform, 1, true);
		typingClipAS[0].gameObject.AddComponent<SFXListener>();

		hitClipAS = AudioSourceExtension.AttachAudioSources(hitClipAS, hitClip, transform, 3, false);
		hitClipAS[0].gameObject.AddComponent<SFXListener>();
	}

	IEnumerator PlaySounds ()
	{
		yield return new WaitForSeconds(animMenuIdle.length * 0.268f);
		AudioSourceExtension.PlayClip(typingClipAS);
		yield return new WaitForSeconds(animMenuIdle.length * 0.212f);
		AudioSourceExtension.StopAllClips(typingClipAS);

		yield return new WaitForSeconds(animMenuIdle.length * 0.106f);
		AudioSourceExtension.PlayClip(hitClipAS);
		yield return new WaitForSeconds(animMenuIdle.length * 0.028f);
		AudioSourceExtension.PlayClip(hitClipAS);

		yield return new WaitForSeconds(animMenuIdle.length * 0.023f);
		AudioSourceExtension.PlayClip(hitClipAS);

		yield return new WaitForSeconds(animMenuIdle.length * 0.363f);
		
		StartCoroutine(PlaySounds());
	}
}
