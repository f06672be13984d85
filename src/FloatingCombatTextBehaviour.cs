using UnityEngine;

/// <summary>
/// One-shot text that destroys itself after guiTime seconds instead of returning to a pool.
/// </summary>
public class FloatingCombatTextBehaviour : MonoBehaviour {
	public GUIText myGUItext; 
	public float guiTime = 0.5f;
	Transform myTransform;
	Color myColor;

	void Awake () {
		myTransform = transform;
		myTransform.position += Vector3.up * 0.1f;
		// Its own copy of the font's material, which all texts of that font share, so that each
		// text starts opaque and fades alone.
		myGUItext.material = new Material(myGUItext.material);
		myColor = myGUItext.material.color;
	}

	public void DisplayDamage(string damageMessage) {
		myGUItext.text = damageMessage;
		Destroy (gameObject, guiTime);
	}

	void Update(){
		myTransform.position += new Vector3(0, Time.deltaTime, 0) * 0.1f;
		// Alpha drops 2 per second from the material's current value, so after the default 0.5 s
		// it has fallen by 1.
		myGUItext.material.color = new Color(myColor.r, myColor.g, myColor.b, myGUItext.material.color.a - Time.deltaTime * 2);
	}
}
