/*
 * Shows a timed message: SetNote sets the text and clears it after the given seconds.
 */
using UnityEngine;
using System.Collections;

public class InfiniteTip : MonoBehaviour {
    public UILabel note;

    void Start() {
        note.text=string.Empty;
    }

    public void SetNote(float sec, string t) {
        StartCoroutine(waitNote(sec,t));
    }
    
    /// <summary>
    /// Each call runs its own timer, so an earlier timer can clear a newer message before that
    /// message's time is up.
    /// </summary>
    IEnumerator waitNote(float sec,string t) {
        note.text=t;
        yield return new WaitForSeconds(sec);
        note.text=string.Empty;
    }
}
