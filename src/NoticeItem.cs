/*
 * Sets an item's icon sprite name and count label text through SetValue.
 */
using UnityEngine;

public class NoticeItem : MonoBehaviour {

    public UILabel countLabel;
    public UISprite icon;

	// Use this for initialization
	void Start () {
	
	}

    public void SetValue(string iconname,string count)
    {
        icon.spriteName = iconname;
        countLabel.text = count;
    }
}
