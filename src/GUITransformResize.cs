using UnityEngine;

/*
 *	Increases the size of a GUI object depending on the DPI of the screen
 */


[ExecuteInEditMode]
public class GUITransformResize : MonoBehaviour {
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

        float screenArea = (Screen.height / screenDpi) * (Screen.width / screenDpi);
        // Maps area 5.8 to 0 and 45 to 1, clamped to that range; e.g. area 25.4 gives 0.5.
        float areaPercent = (screenArea - minScreenArea) / (maxScreenArea - minScreenArea);

        if (areaPercent > 1)
            areaPercent = 1;
        else if (areaPercent < 0)
            areaPercent = 0;

        // Scale grows with screen area, from minPercentSize to maxPercentSize.
        myTransform.localScale = Vector3.one * ((areaPercent * (maxPercentSize - minPercentSize))+minPercentSize);
    }
}
