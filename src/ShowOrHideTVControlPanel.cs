/*
 * Activates this object at Start only when GameManager.showFightTouchButtons equals isPhoneUI, and
 * hides it otherwise.
 */
using UnityEngine;

public class ShowOrHideTVControlPanel : MonoBehaviour
{
	public bool isPhoneUI = false;
	
	void Start ()
	{
		if(!isPhoneUI)
		{
			gameObject.SetActive(!GameManager.showFightTouchButtons);
		}
		else
		{
			gameObject.SetActive(GameManager.showFightTouchButtons);
		}
	}
}
