using UnityEngine;
 
public class FloatingCombatText : FloatingCombatGeneric
{
	GUIText myGui;
	Material myMaterial;
	
	/// <summary>
	/// The base Awake runs first, then the starting colour is taken from the text material so
	/// fading keeps its RGB.
	/// </summary>
	protected override void Awake() {
		base.Awake ();
		myGui = GetComponent<GUIText>();
		// Its own copy of the font's material, which all texts of that font share, so that each
		// text fades alone.
		myGui.material = new Material(myGui.material);
		myColor = myGui.material.color;
		myMaterial = myGui.material;
	}
	
	protected override void ApplyColor ()
	{
		// Writes to this text's own material, so alpha changes affect no other text.
		myMaterial.color = myColor;
	}
}
