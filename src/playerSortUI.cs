/*
 * Fills one leaderboard row: rank, score and name, either for a ranking list or for the player's
 * own row, plus a cup sprite for ranks 1 to 3. The player's own row gets a different background
 * and never shows a cup.
 */
using UnityEngine;

public class playerSortUI : MonoBehaviour {
  public UISprite background;
  public UISprite cup;
  public UILabel nameLabel;
  public UILabel scoreLabel;
  public UILabel sortLabel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  public void SetValue(string accountid, int sortNum, string _name, int _score, bool myself, bool isPVP, bool ranking)
  {
    background.spriteName = "cj-tiaozikuang";
    if (ranking)
    {
      // A rank of zero or below shows the unranked text instead of a number.
      sortLabel.text = sortNum <= 0 ? "未上榜" : sortNum.ToString();
      scoreLabel.text = _score.ToString();
      nameLabel.text = _name;
    }
    else if(myself)
    {
      sortLabel.text = sortNum <= 0 ? "未上榜" : sortNum.ToString();
      scoreLabel.text = _score + string.Empty;
      // Outside ranking mode, the player's own row uses the saved account nickname rather than
      // _name.
      nameLabel.text = Global.savedata.account.nickname;
    }
    switch (sortNum)
    {
      case 1:
        cup.spriteName = "scm_jin";
        cup.gameObject.SetActive(true);
        break;
      case 2:
        cup.spriteName = "scm_yin";
        cup.gameObject.SetActive(true);
        break;
      case 3:
        cup.spriteName = "scm_tong";
        cup.gameObject.SetActive(true);
        break;
      // Other ranks leave the cup's sprite and visibility unchanged.
      default:
        break;
    }
    if(myself)
    {
      background.spriteName = "cj-tiaozikuangfen";
      // Hidden on the player's own row even when the rank is 1 to 3.
      if (cup.gameObject.activeSelf)
      {
        cup.gameObject.SetActive(false);
      }
    }
  }
}
