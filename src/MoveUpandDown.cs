/*
 * Moves the object up and down between two world heights at a constant speed.
 */
using UnityEngine;

public class MoveUpandDown : MonoBehaviour {
    public float up;
    public float down;
    public MoveDirection direction;
    public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        switch (direction)
        {
            case MoveDirection.UP:
                transform.position += Time.deltaTime * speed * Vector3.up;
                // The turn happens only after the bound is crossed, so it can overshoot by one
                // frame's step, e.g. speed 2 at 60 fps is about 0.033.
                if (transform.position.y > up)
                {
                    direction = MoveDirection.DOWN;
                }
                break;
            case MoveDirection.DOWN:
                transform.position += Time.deltaTime * speed * Vector3.down;
                if (transform.position.y < down)
                {
                    direction = MoveDirection.UP;
                }
                break;
        }
	}
}
