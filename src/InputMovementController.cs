/*
 * Drives an on-screen movement pad from touch. A touch that begins on a GUI collider tagged
 * PadLimit claims the pad, which jumps to that point and grows in. Moving that finger steers a
 * unit direction that other code reads through Instance. Lifting the finger, or the level
 * finishing, zeroes the direction and shrinks the pad away. Only the finger stored in dragIndex
 * steers the pad, and -1 means no finger holds it.
 */
using UnityEngine;
using System.Collections;

/*
 *	Script for mobile control of the character movement
 */

public class InputMovementController : MonoBehaviour 
{
	private Camera guiCamera;

	public Transform movementPad;
	public Transform movementPadBackground;
	private int dragIndex;
	private Vector3 initialPadPos;
	private Vector3 initialMovPadScale;
	private Vector3 initialMovPadScaleRate;
	private Vector3 initialMovPadBackScale;
	private Vector3 initialMovPadBackScaleRate;

	private Touch touch;
	private string colTag;
	private Ray ray;
	private RaycastHit hit;
	private Vector3 movementDirection;
	private LayerMask layerGUI;
	
	private bool lastFrameActive;
	
	private static InputMovementController instance;
	
	public int DragIndex {
		get{ return dragIndex; }
	}
	
	public float movementDirectionX {
		get{ return movementDirection.x;}
	}
	
	public float movementDirectionY {
		get{ return movementDirection.y; }
	}
	
	public static InputMovementController Instance{
		get{return instance;}
	}
	
	void Awake()
	{
		initialMovPadScale = movementPad.localScale;
		initialMovPadBackScale = movementPadBackground.localScale;
		
		// Each frame of ChangeMovePadScale adds or removes 8% of the full scale, so a complete
		// grow or shrink takes 13 frames, because 12 steps reach only 0.96.
		initialMovPadScaleRate = movementPad.localScale * 0.08f;
		initialMovPadBackScaleRate = movementPadBackground.localScale * 0.08f;
	}
	
	void Start ()
	{
		instance = this;
		
		guiCamera = GetComponent<Camera>();
		// The mask has only the GUILayer bit set, so the raycasts below hit only GUI colliders.
		layerGUI = 1 << LayerMask.NameToLayer("GUILayer");
		initialPadPos = movementPad.position;
		
		dragIndex = -1;
		
		// The pad starts hidden: it shrinks from its editor scale down to zero.
		StartCoroutine("ChangeMovePadScale", false);
	}
	
	void LateUpdate()
	{
		// Touch handling is skipped while the game is paused with a timeScale of 0.
		if(Time.timeScale != 0) MobileController();
	}
	
	void MobileController()
	{
		for(byte i = 0; i < Input.touchCount; i++)
		{
			touch = Input.GetTouch(i);
			
			if(dragIndex != touch.fingerId) 
			{
				// If it is a new touch
				if(touch.phase == TouchPhase.Began)
				{
					// Get the collider information
					colTag = string.Empty;
					ray = guiCamera.ScreenPointToRay(touch.position);
					hit = new RaycastHit();
					
					if(Physics.Raycast(ray, out hit, Mathf.Infinity, layerGUI)) 
					{
						colTag = hit.collider.tag;
					}
					
					// While dragIndex holds another finger's id, a new touch cannot take over the
					// pad.
					if(!GlobalProgress.levelFinished && dragIndex == -1 && colTag == "PadLimit") 
					{
						dragIndex = touch.fingerId;
						// The pad is centred on the touch point and keeps its own z.
						initialPadPos = new Vector3(hit.point.x, hit.point.y, movementPad.position.z);
						movementPad.position = initialPadPos;
						movementPadBackground.position = initialPadPos;
						StopCoroutine("ChangeMovePadScale");
						StartCoroutine("ChangeMovePadScale", true);
					}
				}
			}
			else
			{
				if(!GlobalProgress.levelFinished) 
				{
					// If the drag happens move the pad
					if(touch.phase == TouchPhase.Moved)
					{
						ray = guiCamera.ScreenPointToRay(touch.position);
						hit = new RaycastHit();
						
						if(Physics.Raycast(ray, out hit, Mathf.Infinity, layerGUI))
						{
							// Only the direction is kept. On each moved touch the pad eases 10% of
							// the way toward a point 0.1 units from its centre, so dragging right
							// aims at initialPadPos + (0.1,0,0).
							movementDirection = new Vector3(hit.point.x, hit.point.y, movementPad.position.z) - initialPadPos;
							movementDirection = movementDirection.normalized;
							
							movementPad.position = Vector3.Lerp (movementPad.position, movementDirection * 0.1f + initialPadPos, 0.1f);
						}
					}
					else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						// A touch that ends or that the system cancels releases the pad.
						dragIndex = -1;
						StopCoroutine("ChangeMovePadScale");
						StartCoroutine("ChangeMovePadScale", false);
						movementDirection = Vector3.zero;
					}
				}
				else
				{
					// Once the level is finished, the held pad is released on the holding finger's
					// next touch update, whatever its phase.
					dragIndex = -1;
					StopCoroutine("ChangeMovePadScale");
					StartCoroutine("ChangeMovePadScale", false);
					movementDirection = Vector3.zero;
				}
			}
			
			
		}
		
		
	}
	
	IEnumerator ChangeMovePadScale(bool increase)
	{
		if(increase) 
		{
			while(movementPad.localScale.x < initialMovPadScale.x)
			{
				movementPad.localScale += initialMovPadScaleRate;
				movementPadBackground.localScale += initialMovPadBackScaleRate;
				yield return new WaitForEndOfFrame();
			}
			
			// The steps overshoot, so the scales snap to the exact stored values.
			movementPad.localScale = initialMovPadScale;
			movementPadBackground.localScale = initialMovPadBackScale;
		}
		else
		{
			while(movementPad.localScale.x > 0.0f)
			{
				movementPad.localScale -= initialMovPadScaleRate;
				movementPadBackground.localScale -= initialMovPadBackScaleRate;
				yield return new WaitForEndOfFrame();
			}
			
			// The steps can go below zero, so both scales are set to exactly zero.
			movementPad.localScale = new Vector3(0,0,0);
			movementPadBackground.localScale = new Vector3(0,0,0);
		}
		
	}
	
}
