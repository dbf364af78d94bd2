/*
 * Moves a weapon object that orbits a pivot while idle, sweeps left and right while flying, and
 * otherwise homes back toward the pivot, firing a bullet whenever its trigger touches certain
 * tagged objects. Two flags hold the state: flying is checked first, then idle, and with both
 * false Update steers back until the object is close enough to become idle. Ready launches from
 * idle or recalls from flight. Start must run first, since it picks the player object and loads
 * the bullet prefab.
 */
using UnityEngine;
using Spine;


/// <summary>
/// 飞回击
/// </summary>
public class FlyWeapon : MonoBehaviour
{
    public float speed;
    public bool flying;
    public bool idle;

    public int attID = 10000;
    public Transform rotatePoint;
    public JoyControl controller;

    GameObject playerobj;
    GameObject bullet;
    public int weaponAtt;
    bool left = true;

    void Start()
    {
        // If controller compares equal to 0, the weapon follows the first player and starts
        // sweeping left; otherwise it follows the second player and starts sweeping right.
        if (controller == 0)
            playerobj = GameManager.playerObj;
        else
        {
            playerobj = GameManager.playerObj2p;
            left = false;
        }

        bullet = Resources.Load("Prefabs/Bullet/ThunderBullet") as GameObject;
    }
    void Update()
    {
        if (flying)
        {
            if (left)
            {
                transform.position += Vector3.left * speed * Time.deltaTime;
                // The sweep bounces between x = 1.58 and x = 7.58; crossing a bound flips
                // direction for the next frame, so the object can overshoot by one frame of
                // travel.
                if (transform.position.x < 1.58)
                {
                    left = false;
                }
            }
            else
            {
                transform.position += Vector3.right * speed * Time.deltaTime;
                if (transform.position.x > 7.58)
                {
                    left = true;
                }
            }
        }
        else if (idle)
            {
            // Turns one degree per frame rather than per second, and re-parents each frame so the
            // orbit follows the player.
            transform.RotateAround(rotatePoint.position,new Vector3(0,0,1),1);
            transform.parent = playerobj.transform;
            }
        else
        {
            // The return target is 0.3 units left of the pivot; the object moves at 15 units per
            // second until it is within 0.2 units.
            Vector2 position = new Vector2(rotatePoint.position.x - 0.3f, rotatePoint.position.y);
            float distance = Vector2.Distance(transform.position, position);
            if(distance > 0.2f)
            {
                Vector2 direction = (position - (Vector2)transform.position).normalized;
                transform.position += (Vector3)direction * 15f * Time.deltaTime;
            }
            else
            {
                idle = true;
            }
        }

    }

    public void Ready()
    {
        // A call while homing back, with neither flag set, does nothing.
        if(!flying)
        {
            if(idle)
            {
                flying = true;
                idle = false;
                transform.parent = null;
            }
        }
        else
        {
            goback();
        }
    }

    public void goback()
    {
        // Clearing flying without setting idle hands control to the homing branch of Update.
        flying = false;
    }

    public void attack()
    {
        GameObject blt = GameObject.Instantiate(bullet,transform.position,bullet.transform.rotation) as GameObject;
        WeaponInit wi = blt.GetComponent<WeaponInit>();
        wi.att = weaponAtt;
        // Each bullet takes the current attID and the counter then increments, so successive
        // bullets carry 10000, 10001, and so on.
        wi.attID = attID++;
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        switch (c.tag)
        {
            case "Monster":
            case "Balloon":
            case "MonsterWeapon":
            case "Reward":
            case "Obstacle":
            case "Energy":
                attack();
                break;
        }
    }

}
