// Replacement of NGUI: the controls (UIProgressBar, UISlider, UIInput, UIToggle, UIGrid, UIScrollView).
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float mValue = 1f;

	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar
{
}

public class UIInput : MonoBehaviour
{
	// The input that has the keyboard focus; one at a time.
	static UIInput selection;
	[SerializeField] string mValue = "";

	public string value { get { return mValue; } set { mValue = value ?? ""; } }

	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (value) selection = this;
			else if (selection == this) selection = null;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value;

	public void Set(bool state) { value = state; }
}

/// <summary>
/// Lays out its active children in a row (cellWidth apart) or a column (cellHeight apart, downwards)
/// in the first Update after it is enabled, then turns itself off.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	protected void Update()
	{
		int i = 0;
		for (int c = 0; c < transform.childCount; c++)
		{
			Transform t = transform.GetChild(c);
			if (!t.gameObject.activeSelf) continue;
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ?
				new Vector3(i * cellWidth, 0f, z) : new Vector3(0f, -i * cellHeight, z);
			i++;
		}
		enabled = false;
	}
}

/// <summary>
/// Dragging moves the scroll view; ResetPosition puts it back where it started.
/// </summary>
public class UIScrollView : MonoBehaviour
{
	Vector3 startPosition;

	protected void Awake() { startPosition = transform.localPosition; }

	public void ResetPosition() { transform.localPosition = startPosition; }
}
