using UnityEngine;
using System.Collections;

public class IntroHandler : MonoBehaviour 
{
	public UISprite fhLogo,obdalinLogo;
	public UILabel label;
	
	public UISprite loadingSprite;
	
	Color transparentColor = new Color(1f,1f,1f,0f);
	Color whiteColor = Color.white;
	
	void Awake()
	{
		fhLogo.color = transparentColor;
		obdalinLogo.color = transparentColor;
		label.color = transparentColor;
		loadingSprite.color = transparentColor;
		StartCoroutine(FadeOut());
	}
	
	IEnumerator FadeOut()
	{
		yield return new WaitForSeconds(0.5f);
		TweenColor.Begin(fhLogo.gameObject,0.5f,whiteColor);
		TweenColor.Begin(obdalinLogo.gameObject,0.5f,whiteColor);
		TweenColor.Begin(label.gameObject,0.5f,whiteColor);
		yield return new WaitForSeconds(2f);
		TweenColor.Begin(fhLogo.gameObject,0.5f,transparentColor);
		TweenColor.Begin(obdalinLogo.gameObject,0.5f,transparentColor);
		TweenColor.Begin(label.gameObject,0.5f,transparentColor);
		yield return new WaitForSeconds(0.5f);
		
		
		//MP4 PURO
		#if (UNITY_ANDROID && !UNITY_EDITOR)
			Handheld.PlayFullScreenMovie("IntroMP4.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
		#elif (UNITY_IPHONE && !UNITY_EDITOR)
			Handheld.PlayFullScreenMovie("IntroMP4.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
		#endif
		
		if (GlobalProgress.playedTutorial)
			GlobalProgress.menuToActivate = 0;
		else
			GlobalProgress.menuToActivate = 4;
		
		GlobalProgress.displayLoading = true;
		
		TweenColor.Begin(loadingSprite.gameObject,0.5f,whiteColor);
		yield return new WaitForSeconds(0.5f);
		
		StartCoroutine(SceneChanger.ChangeScene("0.1 - Menu"));
	}
	
}
