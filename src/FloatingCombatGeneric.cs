using UnityEngine;

/// <summary>
/// Fades a floating number out over lifeTime seconds from each activation, then deactivates it so
/// its pool can show it again. Subclasses apply myColor to what they draw.
/// </summary>
public class FloatingCombatGeneric : MonoBehaviour {
	public float lifeTime = 1f;
	protected Color myColor;
	private float timer;
	
	protected virtual void Awake () {
	}
	
	void OnEnable () {
		timer = 0;
		myColor.a = 1;
		ApplyColor();
	}
	
	void Update () {
		timer += Time.deltaTime;
		myColor.a = Mathf.Clamp01(1 - timer / lifeTime);
		ApplyColor();
		if (timer >= lifeTime)
			gameObject.SetActive(false);
	}
	
	protected virtual void ApplyColor () {
	}
}
