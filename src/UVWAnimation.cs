/*
 * Adds a fixed step to the material's texture offset every frame; the speeds are read once in
 * Awake, and scrolling follows frame rate.
 */
using UnityEngine;

public class UVWAnimation : MonoBehaviour {
	
	public float speedX;
	public float speedY;
	
	private Vector2 speedVector;
	private Material myMaterial;
	
    void Awake() {
		speedVector = new Vector2(speedX,speedY);
		myMaterial = renderer.material;
    }
	
    void LateUpdate () {
        myMaterial.mainTextureOffset += speedVector;
    }
}
