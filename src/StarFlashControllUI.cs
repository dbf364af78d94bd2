/*
 * Runs the star and level-button scale tweens only while this object is enabled; on disable it
 * stops them and returns the button to its tween start and unit scale.
 */
using UnityEngine;

public class StarFlashControllUI : MonoBehaviour {
	public TweenScale[] ts_stars;
	public TweenScale ts_levelButton;
	
	void Awake () {
	
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	void OnEnable(){
		if(ts_stars!=null){
			foreach(TweenScale t in ts_stars){
				t.enabled = true;
			}
		}
		if(ts_levelButton!=null){
			ts_levelButton.enabled = true;
		}
	}
	
	void OnDisable(){
		if(ts_stars!=null){
			foreach(TweenScale t in ts_stars){
				t.enabled = false;
			}
		}
		if(ts_levelButton!=null){
			ts_levelButton.enabled = false;
			ts_levelButton.ResetToBeginning();
			ts_levelButton.gameObject.transform.localScale = Vector3.one;
		}
	}
}
