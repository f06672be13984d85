/*
 * Plays a texture atlas as frame animation by stepping the material's UV offset over a grid of
 * columns by lines, left to right, top row first. Start turns fps into seconds per frame, sizes
 * the UV scale to one cell and starts RunTexture. RunTexture walks every cell, then restarts
 * itself after no delay, a fixed delay or a randomized delay, or hides the renderer.
 */
using UnityEngine;
using System.Collections;

public class SpriteSheetAnimation : MonoBehaviour {
	
	public bool loop;
	public bool hasLoopDelay;
	public bool randomDelay;
	public float loopDelay;
	
	public float fps;
	
	public int columns;
	public int lines;
	
	private Renderer myRenderer;
	private Texture2D textureSheet;
	private float offsetX;
	private float offsetXTotal;
	private float offsetY;
	private float offsetYTotal;
	private int indexX;
	private int indexY;
	
	void Start () {
		// From here fps holds seconds per frame: 20 becomes 0.05.
		fps = 1/fps;
		myRenderer = renderer;
		textureSheet = (Texture2D)myRenderer.material.mainTexture;
		
		// UV offset 0 is the bottom of the texture, so starting at row lines-1 shows the top row
		// first.
		indexY = lines-1;
		offsetX = (float)textureSheet.width/columns;
		offsetY = (float)textureSheet.height/lines;
		
		myRenderer.material.mainTextureScale = new Vector2(1.0f/columns,1.0f/lines);
		
		StartCoroutine(RunTexture(0));
	}
	void OnEnable() {
		// Only a later activation restarts the sheet here; the first run is the one Start begins.
		if(myRenderer != null)
			StartCoroutine(RunTexture(0));
	}
	
	public IEnumerator RunTexture(float time) {
		yield return new WaitForSeconds(time);
		while(indexY >= 0) {
			// With 4 columns, cell 2 gives an X offset of 2/4 = 0.5 of the texture width.
			offsetXTotal = (indexX*offsetX)/textureSheet.width;
			offsetYTotal = (indexY*offsetY)/textureSheet.height;
			myRenderer.material.SetTextureOffset("_MainTex", new Vector2(offsetXTotal, offsetYTotal));
			
			indexX++;
			if(indexX >= columns) {
				indexX = 0;
				indexY--;
			}
			yield return new WaitForSeconds(fps);
		}
		// Only indexY needs resetting, since indexX is already 0 after the last row wraps.
		indexY = lines-1;
		if(loop) {
			if(hasLoopDelay) {
				if(randomDelay) {
					// With loopDelay 2, the pause is between 1 and 3 seconds.
					StartCoroutine(RunTexture(Random.Range(loopDelay*0.5f,loopDelay*1.5f)));
				}
				else {
					StartCoroutine(RunTexture(loopDelay));
				}
			}
			else {
				StartCoroutine(RunTexture(fps));
			}
		}
		else {
			myRenderer.enabled = false;
		}
	}
}
