/*
 * Awake copies the inspector's level, mode, map type and test flag into GameManager before any
 * Start runs. Start then loads that level's scene index and passes monsterlevel to GameControl.
 */
using UnityEngine;

public class DebugLevel : MonoBehaviour {
	private GameControl gamecontrol;
	public int monsterlevel;
	public int level;
	public GameMode gamemode;
	public MapType maptype;
	public bool testMode;
	// Use this for initialization
	void Awake () {
		GameManager.currentLevel = level;
        GameManager.gamemode = gamemode;
        GameManager.maptype = maptype;
		GameManager.testMode = testMode;
	}
	void Start()
	{
        GameManager.Sceneindex = Global.foodielocation.getlevelInfo(GameManager.currentLevel).scene;
		gamecontrol = GameObject.Find( "GameControl" ).GetComponent<GameControl>();
		gamecontrol.SetMonsterLevel(monsterlevel);
	}
}
