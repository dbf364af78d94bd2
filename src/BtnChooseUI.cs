/*
 * Looks up MainMenu in Awake; OnSelect has an empty body.
 */
using UnityEngine;

public class BtnChooseUI : MonoBehaviour {
	private MainMenu mainmenu;
	public float sliderValue=0;

	void Awake(){
		mainmenu=GameObject.Find("MainMenu").GetComponent<MainMenu>();
	}

	// Use this for initialization
	void Start () {
		
	}
	
	public void OnSelect(){
	}
}
