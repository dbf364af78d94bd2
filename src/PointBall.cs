/*
 * Flies a point ball toward a tagged score marker after a half-second delay, then destroys it and
 * credits its energy through GameControl. Start caches the targets and starts the delay. Until
 * waitFly sets fly, Update does nothing. After that, gamemode and joycontrol choose the target and
 * the AddPoint method.
 */
using UnityEngine;
using System.Collections;

public class PointBall : MonoBehaviour {

    public float speed = 5f;  //速度
    private Vector2 P1targetPos;  //P1目的地
    private Vector2 p2targerPos;  //p2目的地
    public int energy;  //降落后给与玩家的经验
    public GameControl gamecontrol;
    private bool fly; //可飞行
    public GameMode gamemode;
    public JoyControl joycontrol;   //控制器类型

	// Use this for initialization
	void Start () {
        P1targetPos = GameObject.FindWithTag("Point").transform.position;
        if (GameManager.gamemode == GameMode.LOCALFLGHT || GameManager.gamemode==GameMode.AIFLGHT )
        {
            // The Point2 target is looked up only in the two-player modes. Otherwise p2targerPos
            // keeps its default value.
            p2targerPos = GameObject.FindWithTag("Point2").transform.position ;
        }
        //delay fly
        StartCoroutine(waitFly(0.5F));
	}
	
	// Update is called once per frame
	void Update () {
        if (fly == true)
        {
            // This reads the instance field gamemode, while Start reads the static
            // GameManager.gamemode.
            if (gamemode == GameMode.LOCALFLGHT || gamemode == GameMode.AIFLGHT)
            {
                if (joycontrol == JoyControl.P1)
                {
                    // t = speed*deltaTime*2 moves the ball a share of the remaining gap each
                    // frame. For example, speed 5 at 0.02 s per frame gives t 0.2, so the ball
                    // slows near the target until it is within 0.1.
                    transform.position = Vector2.Lerp(this.transform.position, P1targetPos, speed*Time.deltaTime*2);
                    //calculate distance
                    if (Vector2.Distance(this.transform.position, P1targetPos) < 0.1F)
                        {
                            // Destroy takes effect at the end of the frame, so the score call
                            // below still runs.
                            Destroy(this.gameObject);
                            gamecontrol.AddPointP1(this.energy);
                        }
                }
                if (joycontrol == JoyControl.P2)
                {
                    transform.position = Vector2.Lerp(this.transform.position, p2targerPos, speed * Time.deltaTime * 2);
                    if (Vector2.Distance(this.transform.position, p2targerPos) < 0.1F)
                    {
                        Destroy(this.gameObject);
                        gamecontrol.AddPointP2(this.energy);
                    }

                }
            }
            else //单人情况
            {
                transform.position = Vector2.Lerp(this.transform.position, P1targetPos, speed * Time.deltaTime*2);
                //calculate distance
                if (Vector2.Distance(this.transform.position, P1targetPos) < 0.1F)
                {
                    Destroy(this.gameObject);
                    gamecontrol.AddPoint (this.energy);
                }
            }
        }
	}

    IEnumerator waitFly(float time)
    {
        yield return new WaitForSeconds(time);
        fly = true;
    }
}
