/*
 * Spins about the z axis at speed degrees per second, positive for LEFT and negative for RIGHT,
 * and stops otherwise. SetDir switches direction.
 */
using UnityEngine;

public class Wheel : MonoBehaviour
{
    public float speed = 100f;
    private Dir dir;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        switch (dir)
        {
            case Dir.LEFT:
                transform.Rotate(Vector3.forward * Time.deltaTime * speed);
                break;
            case Dir.RIGHT:
                transform.Rotate(-Vector3.forward * Time.deltaTime * speed);
                break;
            case Dir.NONE:
                break;
            default:
                break;
        }
    }

    public void SetDir(Dir d)
    {
        dir = d;
    }
}
