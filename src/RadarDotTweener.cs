/*
 * Endlessly fades the object's alpha to 0 and back in 0.5 s steps.
 */
using UnityEngine;

public class RadarDotTweener : MonoBehaviour {
	
	void Awake()
	{
		TweenAlpha t = TweenAlpha.Begin(gameObject, 0.5f, 0f);
		t.style = UITweener.Style.PingPong;
	}
}
