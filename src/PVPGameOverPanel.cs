/*
 * Shows the end screen for a two-player fight: both scores, each player's win or lose badge or a
 * draw marker, and looping victory or fail spine animations. SetValue sets everything in one call
 * from the result already stored in GameManager.flghtGameResult, so that result must be set before
 * the call.
 */
using UnityEngine;

public class PVPGameOverPanel : MonoBehaviour {

    public UILabel p1SocreLabel;
    public UILabel P2ScoreLabel;

    public GameObject p1win;
    public GameObject p1lose;
    public GameObject p2win;
    public GameObject p2lose;

    public GameObject draw;

    public SkeletonAnimation p1anima;
    public SkeletonAnimation p2anima;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// With P1WIN, player 1 gets the win badge and the victory loop, and player 2 gets the lose
    /// badge and the fail loop. P2WIN mirrors this, and both hide the draw marker.
    /// </summary>
    public void SetValue(int p1score,int p2socre)
    {
        p1SocreLabel.text = p1score.ToString();
        P2ScoreLabel.text = p2socre.ToString();

        switch (GameManager.flghtGameResult)
        {
            // NONE hides all four badges but leaves the draw marker and both animations untouched.
            case FlghtGameResult.NONE:
                p1win.SetActive(false);
                p2win.SetActive(false);
                p1lose.SetActive(false);
                p2lose.SetActive(false);
                break;
            case FlghtGameResult.P1WIN:
                p1win.SetActive(true);
                p2win.SetActive(false);
                p1lose.SetActive(false);
                p2lose.SetActive(true);

                // Either animation may be unassigned, and each is set only when present.
                if (p1anima != null)
                {
                    p1anima.state.SetAnimation(0, "victory", true);
                }

                if (p2anima)
                {
                    p2anima.state.SetAnimation(0, "fail", true);
                }

                if (draw.activeSelf)
                {
                    draw.SetActive(false);
                }

                break;
            case FlghtGameResult.P2WIN:
                p1win.SetActive(false);
                p2win.SetActive(true);
                p1lose.SetActive(true);
                p2lose.SetActive(false);
                if (p2anima)
                {
                    p2anima.state.SetAnimation(0, "victory", true);
                }

                if (p1anima)
                {
                    p1anima.state.SetAnimation(0, "fail", true);
                }

                if (draw.activeSelf)
                {
                    draw.SetActive(false);
                }
                break;
            // A draw shows only the draw marker and leaves both animations as they are.
            case FlghtGameResult.DRAW:
                if (!draw.activeSelf)
                {
                    draw.SetActive(true);
                }

                p1win.SetActive(false);
                p2win.SetActive(false);
                p1lose.SetActive(false);
                p2lose.SetActive(false);

                break;
            default:
                break;
        }

        switch (GameManager.gamemode)
        {
            case GameMode.LOCALFLGHT:
                break;
            case GameMode.AIFLGHT:
                break;
        }
    }
}
