/*
 * On each enable the sprite restarts fully transparent and ping-pongs its alpha to 1 over 0.5 s.
 */
using UnityEngine;

public class AlarmTweener : MonoBehaviour {
	UISprite mySprite;
	void Awake()
	{
		mySprite = GetComponent<UISprite>();
		
	}
	
	void OnEnable()
	{
		mySprite.alpha = 0f;
		TweenAlpha t = TweenAlpha.Begin(gameObject, 0.5f, 1f);
		t.style = UITweener.Style.PingPong;
	}
}
