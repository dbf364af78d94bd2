/*
 * Shows a shop item's bonus as a "+"-prefixed label (empty input clears it) and sets two fill
 * bars, always emptying the third.
 */
using UnityEngine;

public class ShopSlider : MonoBehaviour {
	public UILabel attLabel;
	public UISprite smallSlider;
	public UISprite bigSlider;
	public UISprite maxSlider;
	
	public void SetValue(string att,float bigslidervalue, float smallslidervalue, float maxslidervalue)
	{
		if (att != string.Empty) {
			attLabel.text = "+" + att;
		} else {
			attLabel.text = string.Empty;
		}
		bigSlider.fillAmount = bigslidervalue;
		smallSlider.fillAmount = smallslidervalue;
		maxSlider.fillAmount = 0;
	}
}
