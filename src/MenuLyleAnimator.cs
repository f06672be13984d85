/*
 * Plays Lyle's menu typing sounds in step with the menu idle clip. Three hits land at 11.6%, 14.3%
 * and 16.8% of its length, and the waits add up to one full length before the loop restarts.
 */
using UnityEngine;
using System.Collections;

public class MenuLyleAnimator : GenericMenuCharacterAnimator
{
	public AudioClip typingClip;
	AudioSource[] typingClipAS;

	protected void OnEnable ()
	{
		animMenuIdle.time = 0;
		StartCoroutine(PlaySounds());

		typingClipAS = AudioSourceExtension.AttachAudioSources(typingClipAS, typingClip, transform, 3, false);
		typingClipAS[0].gameObject.AddComponent<SFXListener>();
	}

	IEnumerator PlaySounds ()
	{
		yield return new WaitForSeconds(animMenuIdle.length * 0.116f);
		AudioSourceExtension.PlayClip(typingClipAS);

		yield return new WaitForSeconds(animMenuIdle.length * 0.027f);
		AudioSourceExtension.PlayClip(typingClipAS);

		yield return new WaitForSeconds(animMenuIdle.length * 0.025f);
		AudioSourceExtension.PlayClip(typingClipAS);

		yield return new WaitForSeconds(animMenuIdle.length * 0.832f);
		
		StartCoroutine(PlaySounds());
	}
}
