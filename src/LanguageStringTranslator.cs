/*
 * At start, fills the attached UILabel with the string stored under stringKey in
 * LanguageDictionary. For the "ar" code, it first swaps the font to one of two loaded from
 * Resources. The choice depends on whether the current font name contains "Bold". It then patches
 * the text and mirrors a left pivot to the right.
 */
using UnityEngine;

public class LanguageStringTranslator : MonoBehaviour {
	
	public string stringKey;
	
	void Start () {
	
		if(LanguageDictionary.currentLanguage == "ar"){
			UILabel myLabel = GetComponent<UILabel>();
			if(myLabel.font.name.Contains("Bold"))
				myLabel.font = Resources.Load("Fonts/Lubalin",typeof(UIFont)) as UIFont;
			else
				myLabel.font = Resources.Load("Fonts/SegoeUI",typeof(UIFont)) as UIFont;
			myLabel.text = UnityPersianPatcher.PersianCharacterPatcher.Patch(LanguageDictionary.stringValues[stringKey]);
			// The else chain stops at the first match, so at most one pivot is mirrored.
			if(myLabel.pivot == UIWidget.Pivot.BottomLeft){
				myLabel.pivot = UIWidget.Pivot.BottomRight;
			}
			else if(myLabel.pivot == UIWidget.Pivot.Left){
				myLabel.pivot = UIWidget.Pivot.Right;
			}
			else if(myLabel.pivot == UIWidget.Pivot.TopLeft){
				myLabel.pivot = UIWidget.Pivot.TopRight;
			}
		}
		else{
			GetComponent<UILabel>().text = LanguageDictionary.stringValues[stringKey];
		}
	}
}
