/*
 * Fills the pause panel's mission list. Slot 0 holds the level's main goal, and the later slots
 * mirror the text and completion state of the missionsTemp entries. OnEnable refreshes the
 * mirrored slots each time the panel opens, and Start sets the main-goal text by map type in level
 * mode.
 */
using UnityEngine;

public class PausePanelUI : MonoBehaviour {

    public GameMissionUI[] missions;
    public GameMissionUI[] missionsTemp;

	// Use this for initialization
	void Start () {
        if (GameManager.gamemode == GameMode.LEVEL)
        {
            switch (GameManager.maptype)
            {
                case MapType.UP:
                    missions[0].setNote("阻止敌人运走宝藏");
                    break;
                case MapType.DOWN:
                    missions[0].setNote("抵御敌人的进攻");
                    break;
                case MapType.BOSS:
                    missions[0].setNote("战胜敌人");
                    break;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        setValue();
    }

    public void setValue()
    {
        /*
         * 设置任务面板任务类型
         */

        missions[1].setNote(missionsTemp[0].note.text);
        missions[2].setNote(missionsTemp[1].note.text);

        /*
         * 设置任务面板任务完成状态
         */

        for (int i = 0; i < missionsTemp.Length; i++)
        {
            // missionsTemp[i] maps to missions[i + 1], so missions must be one element longer than
            // missionsTemp.
            if (missionsTemp[i].completemission)
            {
                missions[i + 1].complete();
            }
            else
            {
                missions[i + 1].Incomplete();
            }
        }

        if (GameManager.gameresult == GameResult.WIN)
        {
            // Slot 0 is marked complete only on a win and is never reset here.
            missions[0].complete();
        }
    }
   
}
