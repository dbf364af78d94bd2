using UnityEngine;

/// <summary>
/// In-game item button: shows how many of its item the player holds (item 1 is the red skill's
/// thunder, as on MainMenu's ready panel).
/// </summary>
public class UseItem : MonoBehaviour {
	public int id = 1;
	public UILabel countLabel;

	void Start () {
		Refresh();
	}

	public void Refresh () {
		if (countLabel)
			countLabel.text = Global.savedata.SearchIteminBag(id).count + "";
	}
}
