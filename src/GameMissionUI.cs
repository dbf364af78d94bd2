/*
 * Displays one mission row: note, progress text with an optional fill bar, an icon, and a check
 * mark and star that turn on when the mission completes.
 */
using UnityEngine;

public class GameMissionUI : MonoBehaviour {

	
	public UISprite icon;
	public UILabel note;
	public UILabel progress;
	public UISprite check;
	public UISprite fill;

	public GameObject star;

	public bool completemission;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setNote(string text) {
		note.text=text;
	}

	public void setProgress(string text,float fillper) {
		progress.text=text;
		if(fill) {
			fill.fillAmount=fillper;
		}
	}

	public void SetValue(int killNumber, string iconName) {
		progress.text="X"+killNumber;
		icon.spriteName=iconName;
	}

	public void setIcon(string n) {
		icon.spriteName=n;
	}

	public void complete() {
		// The completemission flag makes repeated complete calls do nothing; Incomplete clears it
		// so the row can complete again.
		if(!completemission) {
			completemission = true;
			if(check != null) {
				check.enabled=true;
				if(!check.gameObject.activeSelf) {
					check.gameObject.SetActive(true);
				}
			}
			if(star!=null)
				star.SetActive(true);
		}
	}

	public void Incomplete() {
		completemission=false;
		if(check) {
			check.enabled=false;
		}
		if(star) {
			star.SetActive(false);
		}

	}
}
