// Stand-in for NGUI's widgets (global namespace, as NGUI is): they hold their state (text, font,
// pivot, colour, sprite, fill, panel alpha and clipping, button and checkbox state). Nothing is
// drawn. Written from the game's calls.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public UIFont font;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UIFont : MonoBehaviour { }

public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial;
	public UIAtlas replacement;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector4 clipRange;
}

// Receives touches and clicks for the UI; the host and the tests send OnClick/OnPress themselves.
public class UICamera : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

// The game's checkbox: reports its state with its own index, and checks one box of its radio
// group at a time.
public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state, int index);

	public OnStateChange onStateChange;
	public bool startsChecked = true;
	public int index;
	public Transform radioButtonRoot;
	bool isCheckedFlag;

	public bool isChecked {
		get { return isCheckedFlag; }
		set { Set(value); }
	}

	void Start()
	{
		isCheckedFlag = !startsChecked;
		Set(startsChecked);
	}

	void OnClick()
	{
		if (enabled) isChecked = radioButtonRoot != null || !isChecked;
	}

	void Set(bool state)
	{
		if (state == isCheckedFlag) return;
		if (state && radioButtonRoot != null)
			foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>())
				if (other != this && other.isCheckedFlag) other.Set(false);
		isCheckedFlag = state;
		if (onStateChange != null) onStateChange(state, index);
	}
}
