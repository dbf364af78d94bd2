/*
 * Shows one skill entry by setting its label text and icon sprite name.
 */
using UnityEngine;

public class roleskillShop : MonoBehaviour {
  public UILabel skillname;
  public UISprite icon;
  // Use this for initialization
  void Start()
  {
  }
  public void setValue(string n, string image)
  {
    skillname.text = n;
    icon.spriteName = image;
  }
}
