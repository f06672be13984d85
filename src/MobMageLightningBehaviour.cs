using UnityEngine;
using System.Collections;

/// <summary>
/// Steps a line renderer material through a columns x lines texture atlas, row by row from the top.
/// </summary>
public class MobMageLightningBehaviour : MonoBehaviour 
{
	public LineRenderer placeholderLineRenderer;

	public bool loop;
	public bool hasLoopDelay;
	public bool randomDelay;
	public bool hasRandomFps;

	public float loopDelay;
	public float fps;
	public int columns;
	public int lines;

	//Material of this object
	private Material lineRendererMaterial;
	//Texture atlas 
	private Texture textureSheet;

	//offset per index x and y
	private float offsetX;
	private float offsetXTotal;
	private float offsetY;
	private float offsetYTotal;
	//The Index
	private int indexX;
	private int indexY;

	
	private void Start()
	{
		//get attached renderer
		lineRendererMaterial = placeholderLineRenderer.renderer.materials[0];
		
		//If has random fps
		if(hasRandomFps)
		{
			// Random scale in 0.8 to 1.2, so 10 fps becomes 8 to 12.
			fps = fps * Random.Range(0.8f,1.2f);
		}		
		// From here fps holds seconds per frame, not frames per second; a zero fps gives an
		// infinite delay.
		fps = 1/(fps);
		//Get texture Atlas
		textureSheet = lineRendererMaterial.mainTexture;
		// Set initial y Index
		indexY = lines-1;
		// Calculate Offset
		offsetX = (float)textureSheet.width/columns;
		// Float division on texel sizes, so atlases that do not split evenly give exact frames too.
		offsetY = (float)textureSheet.height/lines;
		// Set scale
		lineRendererMaterial.mainTextureScale = new Vector2(1f/columns,1f/lines);
		
		//Start Texture Tweaking
		StartCoroutine(RunTexture(0f));
	}
	
	private void OnEnable()
	{
		// OnEnable also fires before Start on first activation: only a later activation restarts
		// the run here, so it never overlaps the one Start begins.
		if(lineRendererMaterial != null)
			StartCoroutine(RunTexture(0f));
	}
	
    // Fungsi run Texture buat ngerubah Index dengan immitation delayItem
    public IEnumerator RunTexture(float time)
    {
        yield return new WaitForSeconds(time);
		//the whole process of the animation
        while (indexY >=0)
        {	
			//calculate the offset total
			// X offset * X index / texture size
			offsetXTotal = (indexX*offsetX)/textureSheet.width;
			// Y offset * y index / texture size
			offsetYTotal = (indexY*offsetY)/textureSheet.height;
			//Translate
			lineRendererMaterial.SetTextureOffset("_MainTex",new Vector2(offsetXTotal,offsetYTotal));
            //iterate to next
			indexX++;
			// Past the last column wrap to column 0 and move down one row, since texture V grows
			// upward.
			if(indexX>=columns)
			{
				//reset X index
				indexX = 0;
				//update the next y index
				indexY--;
			}
			//then delay it with the inverse of fps time 
			yield return new WaitForSeconds(fps);
        }
		//Resets the y index
		indexY = lines-1;
		
		//should we loop? if so start over again otherwise stop anything
		if(loop)
		{
			//should we add delay? if so redo coroutine after a certain amount of delay otherwise redo quick
			if(hasLoopDelay)
			{
				//should we randomize it a little bit? if so, do it otherwise nothing
				if(randomDelay)
				{
					// Delay is randomized between half and one and a half times loopDelay, e.g. 2
					// s gives 1 to 3 s.
					StartCoroutine(RunTexture(Random.Range(loopDelay*0.5f,loopDelay*1.5f)));
				}
				else
				{
					StartCoroutine(RunTexture(loopDelay));
				}
			}
			else
			{
				StartCoroutine(RunTexture(fps));
			}
		}
		else
		{
			//if stop the set to hide
			placeholderLineRenderer.enabled = false;
		}
	}
}
