using UnityEngine;

public class Set60Fps : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // A request only; platforms with vSync enabled may ignore it.
        Application.targetFrameRate = 60;
    }
}
