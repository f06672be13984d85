// Stand-in for NGUI's tweens: Begin(go, duration, to) adds or restarts the tween on go, which then
// interpolates from the current value in real time (NGUI tweens ignore Time.timeScale) with its
// method and style, and calls onFinished when done. Written from the game's calls.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	// PingPongOnce is the game's own: there and back once, then finished.
	public enum Style { Once, PingPong, PingPongOnce }

	public delegate void OnFinished(UITweener tween);

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float duration = 1f;
	public OnFinished onFinished;
	float factor;
	float direction = 1f;

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		// onFinished is left as it was here, so a handler set for an earlier run on the same
		// object stays attached; NGUI's Begin clears it.
		T tween = go.GetComponent<T>();
		if (tween == null) tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.factor = 0;
		tween.direction = 1f;
		tween.style = Style.Once;
		tween.method = Method.Linear;
		tween.enabled = true;
		return tween;
	}

	// Ends at once when the duration is zero or less, as NGUI does.
	protected void StartOrFinish()
	{
		if (duration <= 0) {
			Sample(1f);
			enabled = false;
		}
	}

	void Update()
	{
		factor += direction * Time.unscaledDeltaTime / Math.Max(duration, 1e-5f);
		bool finished = false;
		if (style == Style.Once) {
			if (factor >= 1f) { factor = 1f; finished = true; }
		} else if (factor > 1f) {
			factor = 2f - factor;
			direction = -1f;
		} else if (factor < 0f) {
			factor = -factor;
			direction = 1f;
			if (style == Style.PingPongOnce) { factor = 0; finished = true; }
		}
		Sample(factor);
		if (finished) {
			enabled = false;
			if (onFinished != null) onFinished(this);
		}
	}

	void Sample(float f)
	{
		float v = f;
		if (method == Method.EaseIn) v = 1f - (float)Math.Sin(0.5 * Math.PI * (1f - f));
		else if (method == Method.EaseOut) v = (float)Math.Sin(0.5 * Math.PI * f);
		else if (method == Method.EaseInOut) v = f - (float)(Math.Sin(2 * Math.PI * f) / (2 * Math.PI));
		OnUpdate(v);
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float f) { transform.localPosition = from + (to - from) * f; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.StartOrFinish();
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float f) { transform.localScale = from + (to - from) * f; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.StartOrFinish();
		return tween;
	}
}

public class TweenRotation : UITweener
{
	public Quaternion from, to;

	protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Lerp(from, to, f); }

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation tween = Begin<TweenRotation>(go, duration);
		tween.from = go.transform.localRotation;
		tween.to = rot;
		tween.StartOrFinish();
		return tween;
	}
}

// Tints the widget on the object, or else its renderer's material.
public class TweenColor : UITweener
{
	public Color from, to;

	Color value {
		get {
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) return w.color;
			return renderer != null ? renderer.material.color : Color.white;
		}
		set {
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.color = value;
			else if (renderer != null) renderer.material.color = value;
		}
	}

	protected override void OnUpdate(float f) { value = Color.Lerp(from, to, f); }

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = Begin<TweenColor>(go, duration);
		tween.from = tween.value;
		tween.to = color;
		tween.StartOrFinish();
		return tween;
	}
}

// Fades the widget or the panel on the object.
public class TweenAlpha : UITweener
{
	public float from, to;

	float value {
		get {
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) return w.alpha;
			UIPanel p = GetComponent<UIPanel>();
			return p != null ? p.alpha : 1f;
		}
		set {
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.alpha = value;
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) p.alpha = value;
		}
	}

	protected override void OnUpdate(float f) { value = from + (to - from) * f; }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = tween.value;
		tween.to = alpha;
		tween.StartOrFinish();
		return tween;
	}
}

public class TweenVolume : UITweener
{
	public float from, to;

	protected override void OnUpdate(float f) { audio.volume = from + (to - from) * f; }

	public static TweenVolume Begin(GameObject go, float duration, float targetVolume)
	{
		TweenVolume tween = Begin<TweenVolume>(go, duration);
		tween.from = go.audio.volume;
		tween.to = targetVolume;
		tween.StartOrFinish();
		return tween;
	}
}
