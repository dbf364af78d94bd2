// Replacement of NGUI: UIEventTrigger, handlers run when the object is selected or deselected.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onSelect = new List<EventDelegate>();
	public List<EventDelegate> onDeselect = new List<EventDelegate>();

	protected void OnSelect(bool selected)
	{
		EventDelegate.Execute(selected ? onSelect : onDeselect);
	}
}
