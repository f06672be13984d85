/*
 * Slides groups of HUD objects in from the screen edges and back out. Awake parks every group 1000
 * units beyond its edge: below, left, right or above its parent. OnEnable then eases each one to
 * its local origin. TweenOut eases them back to the parked offsets and starts a coroutine that
 * deactivates this object once the tween time has passed. Awake runs only once, so a later
 * re-enable tweens in from wherever TweenOut left the objects.
 */
using UnityEngine;
using System.Collections;

public class GenericHudTweener : MonoBehaviour
{
	public GameObject[]	bottomCenter;
	public GameObject[]	leftCenter;
	public GameObject[]	rightCenter;
	public GameObject[] topCenter;

	/// <summary>
	/// Duration of every tween here and the delay before DisableObject deactivates the object, so
	/// the slide-out finishes first.
	/// </summary>
	float tweenTime = 1.0f;

	GameObject myGameObject;

	void Awake ()
	{
		StartPositions();
		// Cached so the coroutine deactivates this same object after its wait.
		myGameObject = gameObject;
	}

	void OnEnable ()
	{
		TweenIn();
	}

	void StartPositions ()
	{
		for (int i = 0; i < bottomCenter.Length; i++)
		{
			bottomCenter[i].transform.localPosition = new Vector3(0, -1000, 0);
		}

		for (int i = 0; i < leftCenter.Length; i++)
		{
			leftCenter[i].transform.localPosition = new Vector3(-1000, 0, 0);
		}

		for (int i = 0; i < rightCenter.Length; i++)
		{
			rightCenter[i].transform.localPosition = new Vector3(1000, 0, 0);
		}

		for (int i = 0; i < topCenter.Length; i++)
		{
			topCenter[i].transform.localPosition = new Vector3(0, 1000, 0);
		}
	}

	public void TweenOut ()
	{
		for (int i = 0; i < bottomCenter.Length; i++)
		{
			TweenPosition.Begin(bottomCenter[i], tweenTime, new Vector3(0, -1000, 0)).method = UITweener.Method.EaseInOut;
		}

		for (int i = 0; i < leftCenter.Length; i++)
		{
			TweenPosition.Begin(leftCenter[i], tweenTime, new Vector3(-1000, 0, 0)).method = UITweener.Method.EaseInOut;
		}

		for (int i = 0; i < rightCenter.Length; i++)
		{
			TweenPosition.Begin(rightCenter[i], tweenTime, new Vector3(1000, 0, 0)).method = UITweener.Method.EaseInOut;
		}

		for (int i = 0; i < topCenter.Length; i++)
		{
			TweenPosition.Begin(topCenter[i], tweenTime, new Vector3(0, 1000, 0)).method = UITweener.Method.EaseInOut;
		}

		// Deactivation comes after tweenTime seconds, when the slide-out tweens have run their
		// full length.
		StartCoroutine(DisableObject());
	}

	public void TweenIn ()
	{
		for (int i = 0; i < bottomCenter.Length; i++)
		{
			TweenPosition.Begin(bottomCenter[i], tweenTime, Vector3.zero).method = UITweener.Method.EaseInOut;
		}

		for (int i = 0; i < leftCenter.Length; i++)
		{
			TweenPosition.Begin(leftCenter[i], tweenTime, Vector3.zero).method = UITweener.Method.EaseInOut;
		}

		for (int i = 0; i < rightCenter.Length; i++)
		{
			TweenPosition.Begin(rightCenter[i], tweenTime, Vector3.zero).method = UITweener.Method.EaseInOut;
		}

		for (int i = 0; i < topCenter.Length; i++)
		{
			TweenPosition.Begin(topCenter[i], tweenTime, Vector3.zero).method = UITweener.Method.EaseInOut;
		}
	}

	public IEnumerator DisableObject ()
	{
		yield return new WaitForSeconds(tweenTime);
		myGameObject.SetActive(false);
	}
}
