/*
 * Replays the TweenRotation from its start each time choose becomes active, and disables the tween
 * once choose is hidden.
 */
using UnityEngine;

public class PointTweenUI : MonoBehaviour {

    public GameObject choose;
    private TweenRotation tr;
    private bool refresh;

	// Use this for initialization
	void Start () {
        tr = GetComponent<TweenRotation>();
	}
	
	// Update is called once per frame
	void Update () {
        // The refresh flag makes the restart happen once per activation instead of every frame.
        if (refresh==false&& choose.activeSelf==true)
        {
            tr.ResetToBeginning();
            tr.PlayForward();
            refresh = true;
        }
        if (refresh== true && choose.activeSelf==false)
        {
            refresh = false;
            tr.enabled = false;
        }
	}
}
