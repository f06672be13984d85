using UnityEngine;

/*
 *	Reduces the size of a GUI object depending on the DPI of the screen
 */

[ExecuteInEditMode]
public class GUITransformInverseResize : MonoBehaviour {
    private float maxScreenArea = 45.0f;
    private float minScreenArea = 5.8f;
    private float screenDpi;

    public float maxPercentSize;
    public float minPercentSize;

    private Transform myTransform;

    // Use this for initialization
    void Awake () {
        myTransform = transform;
        // Screen.dpi is 0 when unknown; 132 is used instead.
        screenDpi = Screen.dpi == 0? 132: Screen.dpi;

        // Screen size in square inches, e.g. 1024x768 at 132 dpi gives about 7.76x5.82 = 45.1.
        float screenArea = (Screen.height / screenDpi) * (Screen.width / screenDpi);
        // Maps 5.8 to 0 and 45 to 1; smaller screens give negative values, which are not clamped.
        float areaPercent = (screenArea - minScreenArea) / (maxScreenArea - minScreenArea);

        if (areaPercent > 1)
            areaPercent = 1;

        // Inverse: small screens get maxPercentSize, large ones minPercentSize.
        myTransform.localScale = Vector3.one * ((1.0f - areaPercent) * (maxPercentSize - minPercentSize)+minPercentSize);
    }
}
