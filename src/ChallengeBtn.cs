/*
 * Button for one challenge level, numbered by its GameObject name, that opens the ready panel for
 * that level, shows the saved score every frame, and is unclickable while the level exceeds
 * main.challengelimit.
 */
using UnityEngine;

public class ChallengeBtn : MonoBehaviour 
{
	public MainMenu main;
	public UILabel label;
	public int level;
	private UIButton btn;
	public UILabel record;
	// Use this for initialization
	void Awake () 
	{
		level = int.Parse(this.name);
		btn = GetComponent<UIButton>();
	}
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		record.text=Global.savedata.getchallengedata(level).score+"";
	}
	void OnEnable()
	{
		lockBtn();
		
	}
	void OnClick()
	{
		main.OpenInfiniteReadyPanel(level);
	}
	public void lockBtn()
	{
		if(level>main.challengelimit)
		{
			btn.collider.enabled = false;
			return;
		}
		btn.collider.enabled = true;
	}
}
