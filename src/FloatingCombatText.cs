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
		myColor = myGui.material.color;
		myMaterial = myGui.material;
	}
	
	protected override void ApplyColor ()
	{
		// Writes to the material shared by this GUIText, so alpha changes affect whatever else
		// uses that material.
		myMaterial.color = myColor;
	}
}
