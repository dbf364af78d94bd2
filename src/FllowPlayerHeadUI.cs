/*
 * Keeps a UI element above a player's head. Each frame it converts the head's world position to UI
 * space and lifts it 20 local units.
 */
using UnityEngine;

public class FllowPlayerHeadUI : MonoBehaviour {
    string _target = "Player";
    Transform targetTransform;
    public bool fllowPlayer2;


    void Start() {
        // The tag is chosen once in Start, so fllowPlayer2 must be set before then.
        if(fllowPlayer2) {
			_target = "Player2P";
		}

        targetTransform = GameObject.FindWithTag(_target).transform.FindChild("head");
    }

    void Update() {
        if(targetTransform) {
            transform.position = GameManager.WorldToUI(targetTransform.position);
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 20, 0);
		}
    }
}
