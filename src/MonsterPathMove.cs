/*
 * Walks the object around a looping list of waypoints at a fixed speed, flipping its sprite and
 * turning toward a child named "t". The route is drawn in the editor.
 */
using UnityEngine;

public class MonsterPathMove : MonoBehaviour
{

    public Transform[] paths;
    float angel;
    float targetRotZ;
    Vector3 dir;
    int pathidx;
    public float speed;
    // Use this for initialization
    void Start()
    {
        if (paths.Length > 0)
        {
            // Detaches the waypoints' grandparent from its parent, so the route stays still in the
            // world.
            paths[0].parent.parent = null;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (targetRotZ != 0)            //当满足一定条件角度调整
        {
            // Applies the angle found on the previous frame, at three times its value per second.
            transform.Rotate(0, 0, targetRotZ * Time.deltaTime * 3);
        }
        dir = (paths[pathidx].position - transform.position).normalized;
        if (dir.x >= 0)
        {
            // Moving right or straight up or down forces a negative x scale.
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * -1, transform.localScale.y, 1);
        }
        transform.position += dir * Time.deltaTime * speed;
        // Only x and y count, and within 0.1 the next waypoint is taken, wrapping to the first.
        if (Vector2.Distance(transform.position, paths[pathidx].position) < 0.1f)
        {
            pathidx++;
            if (pathidx >= paths.Length)
            {
                pathidx = 0;
            }
        }

        if (transform.FindChild("t") != null)
        {
            // The factor converts radians to degrees.
            angel = GameManager.Angle(dir, (transform.FindChild("t").position - transform.position).normalized) * 180 / 3.1415926f;
            targetRotZ = -angel;
        }
    }



    void OnDrawGizmos()       //绘画路线
    {
        if (paths.Length > 0)
        {
            iTween.DrawLine(paths, Color.yellow);
            iTween.DrawPath(paths, Color.red);

        }


    }

}
