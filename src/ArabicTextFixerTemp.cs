/*
 * Logs the TextMesh text, then replaces it with its Persian-patched form at start.
 */
using UnityEngine;

public class ArabicTextFixerTemp : MonoBehaviour {
	TextMesh myLabel;
	void Awake() {
		myLabel = GetComponent<TextMesh>();
	}
	void Start () {
		print (myLabel.text);
		myLabel.text = UnityPersianPatcher.PersianCharacterPatcher.Patch(myLabel.text);
	}
}
