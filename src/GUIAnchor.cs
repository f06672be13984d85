/*
 * Places its object at one of nine screen positions of a camera, once on Awake: the chosen anchor
 * becomes a viewport point, is converted to world space, and then the local z is replaced by a
 * fixed depth.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIAnchor : MonoBehaviour
{
	public enum AnchorPoint { BottomLeft, Bottom, BottomRight, Left, Center, Right, TopLeft, Top, TopRight}
	public AnchorPoint anchor = AnchorPoint.Center;
	public float cameraZDepth = 10;
	public Camera targetCamera;
	Vector3 anchorPoint;
	Transform myTransform;
	
	void Awake()
	{
		myTransform = transform;
		// Viewport coordinates run from 0 to 1 starting at the bottom-left corner; BottomLeft
		// matches no branch here and keeps the default (0,0).
		if (anchor == AnchorPoint.TopLeft)
			anchorPoint.y = 1;
		if (anchor == AnchorPoint.Top)
		{
			anchorPoint.x = 0.5f;
			anchorPoint.y = 1;
		}
		if (anchor == AnchorPoint.TopRight)
		{
			anchorPoint.x = 1;
			anchorPoint.y = 1;
		}
		if (anchor == AnchorPoint.Left)
			anchorPoint.y = 0.5f;
		if (anchor == AnchorPoint.Center)
			anchorPoint.x = anchorPoint.y = 0.5f;
		if (anchor == AnchorPoint.Right)
		{
			anchorPoint.x = 1;
			anchorPoint.y = 0.5f;
		}
		if (anchor == AnchorPoint.BottomRight)
			anchorPoint.x = 1;
		if (anchor == AnchorPoint.Bottom)
			anchorPoint.x = 0.5f;

		// The z of the viewport point stays 0, so the point lies at the camera's own depth; the
		// next line sets the depth in local space instead.
		myTransform.position = targetCamera.ViewportToWorldPoint(anchorPoint);
		myTransform.localPosition = new Vector3(myTransform.localPosition.x, myTransform.localPosition.y, cameraZDepth);
	}
}
