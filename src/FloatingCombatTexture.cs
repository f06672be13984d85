/*
 * Ties the base class's colour handling to a GUITexture: reads its starting colour and writes
 * updates back.
 */
using UnityEngine;

public class FloatingCombatTexture : FloatingCombatGeneric
{
	GUITexture myGui;
	
	protected override void Awake() {
		base.Awake ();
		myGui = GetComponent<GUITexture>();
		myColor = myGui.color;
	}
	
	protected override void ApplyColor ()
	{
		myGui.color = myColor;
	}
}
