using UnityEngine;

public class Infinite2pBtn : MonoBehaviour {
	public MainMenu main;
	public int level;
	public UILabel record;
	
	// Use this for initialization
	void Start () {
		// The object name must be a plain integer; it is the challenge level.
		level=int.Parse(name);
		record.text=Global.savedata.getchallengedata(level).score+"";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick(){
		main.OpenInfinite2PReadyPanel(level);
	}
}
