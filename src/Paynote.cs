using UnityEngine;

public class Paynote : MonoBehaviour
{

    public UILabel payNoteLabel;

    // Use this for initialization
    void Start()
    {
        // On the listed platforms and internal network the pay note is blanked. Elsewhere the
        // label keeps its text.
        if (payNoteLabel)
        {
            if (Global.platformStr == "Cyber" || Global.platformStr == "tjlttv" || GameManager.IsInternalNetworkPlatform)
            {
                payNoteLabel.text = string.Empty;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
    }
}
