using UnityEngine;

public class codeHide : MonoBehaviour {
    // Use this for initialization
    void Start () {
        // Hides this object on the listed platform strings, compared exactly, or when fight touch
        // buttons are shown.
        if (GameManager.IsInternalNetworkPlatform || Global.platformStr == "egame" || Global.platformStr == "egameINTV" || Global.platformStr == "hisense" || Global.platformStr == "domy" || GameManager.showFightTouchButtons)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update ()
    {

    }
}
