/*
 * At start, if the current language code is "ar", reshapes the attached UILabel's text with the
 * Arabic fixer and mirrors a left-side pivot to its right side.
 */
using UnityEngine;

public class ArabicTextFixer : MonoBehaviour {
	UILabel myLabel;
	void Awake() {
		myLabel = GetComponent<UILabel>();
	}
	
	void Start () {
		// Only runs when the language code is "ar".
		if(LanguageDictionary.currentLanguage == "ar") {
			myLabel.text = UnityArabicSupport.ArabicFixer.Fix(myLabel.text);
			
			// These checks run in sequence, but a mirrored pivot never matches a later left check,
			// so each label moves at most once.
			if(myLabel.pivot == UIWidget.Pivot.BottomLeft) {
				myLabel.pivot = UIWidget.Pivot.BottomRight;
			}
			if(myLabel.pivot == UIWidget.Pivot.Left) {
				myLabel.pivot = UIWidget.Pivot.Right;
			}
			if(myLabel.pivot == UIWidget.Pivot.TopLeft) {
				myLabel.pivot = UIWidget.Pivot.TopRight;
			}
		}
	}
}
