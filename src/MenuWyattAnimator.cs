using UnityEngine;
using System.Collections;

public class MenuWyattAnimator : GenericMenuCharacterAnimator
{
	public AudioClip typingClip;
	AudioSource[] typingClipAS;

	/// <summary>
	/// Rewinds the menu idle clip and starts the sound loop before the audio sources are attached;
	/// the loop's first wait covers that gap.
	/// </summary>
	protected void OnEnable ()
	{
		animMenuIdle.time = 0;
		StartCoroutine(PlaySounds());

		typingClipAS = AudioSourceExtension.AttachAudioSources(typingClipAS, typingClip, transform, 1, true);
		typingClipAS[0].gameObject.AddComponent<SFXListener>();
	}

	/// <summary>
	/// Typing starts at 4.7% of the menu idle length and stops at 30%. The three waits add up to
	/// one full length before the coroutine restarts itself.
	/// </summary>
	IEnumerator PlaySounds ()
	{
		yield return new WaitForSeconds(animMenuIdle.length * 0.047f);
		AudioSourceExtension.PlayClip(typingClipAS);

		yield return new WaitForSeconds(animMenuIdle.length * 0.253f);
		
		AudioSourceExtension.StopAllClips(typingClipAS);

		yield return new WaitForSeconds(animMenuIdle.length * 0.7f);

		StartCoroutine(PlaySounds());
	}
}
