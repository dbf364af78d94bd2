/*
 * Fills the endless-mode results panel. It shows the score and bonus, converts the score into a
 * coin reward that is credited immediately, and shows the stored best for the current mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfiniteGameOverPanel : MonoBehaviour {

    public UILabel pointLabel;
    public UILabel coinLabel;
    public UILabel roleAddLabel;
    public UILabel historyTotalPointLabel;

    public GameObject iconNew;

    public UISprite[] killIcon;
    public UILabel[] killCount;

    public UISprite headIcon;

    void Start() {
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Coins: below 50 points gives 0, 50–99 gives 10, and from 100 up it is the hundreds rounded,
    /// times 10. For example, 349 gives 30 and 360 gives 40.
    /// </summary>
    public void SetValue(int point, int coin, int roleAdd, List<IconCount> monsterkills, bool newscore) {
        int coinNumber = 0;

        pointLabel.text = point + "";
        roleAddLabel.text = roleAdd + "%";

        if(point < 100 && point >= 50) {
            coinNumber = 10;
        }
        else if(point < 50) {
            coinNumber = 0;
        }
        else {
            coinNumber = (int)System.Math.Round(point * 0.01F) * 10;

            if(coinNumber < 10 && coinNumber >= 5) {
                coinNumber = 10;
            }
            else if(coinNumber < 5) {
                coinNumber = 0;
            }
        }

        coinLabel.text = coinNumber.ToString();
        // The reward is saved here, so each call to SetValue credits coins again.
        Global.savedata.updateMoney(coinNumber, 0);

        int tempScore = 0;
        // Endless 1P reads challenge slot 1 and endless 2P reads slot 2; the fight modes leave the
        // best-score label unchanged.
        switch(GameManager.gamemode) {
            case GameMode.INFINITE:
                tempScore = Global.savedata.getchallengedata(1).score;
                historyTotalPointLabel.text = tempScore + "";
                break;
            case GameMode.INFINITE2P:
                tempScore = Global.savedata.getchallengedata(2).score;
                historyTotalPointLabel.text = Global.savedata.getchallengedata(2).score + "";
                break;
            case GameMode.LOCALFLGHT:
                break;
            case GameMode.AIFLGHT:
                break;
        }

        if(iconNew != null && newscore) {
            iconNew.SetActive(true);
        }
    }
    public void DestroySortUpTipPanel() {
    }
}
