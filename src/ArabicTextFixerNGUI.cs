/*
 * At start, always passes the attached UILabel's text through the Persian character patcher.
 */
using UnityEngine;

public class ArabicTextFixerNGUI : MonoBehaviour {
	UILabel myLabel;
	void Awake() {
		myLabel = GetComponent<UILabel>();
	}
	
	void Start () {
		myLabel.text = UnityPersianPatcher.PersianCharacterPatcher.Patch(myLabel.text);
	}
}
