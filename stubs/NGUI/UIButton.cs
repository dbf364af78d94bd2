// Replacement of NGUI: UIButton and UIButtonScale (click handlers of a button).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	protected void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}

// Scales a button on hover and press; nothing here sends those, so it only holds its enabled state.
public class UIButtonScale : MonoBehaviour
{
}
