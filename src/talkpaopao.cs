/*
 * Speech bubble that destroys itself after waittime seconds. If setText marked it as starting the
 * game, it then spawns readyObj under the same parent, at the local origin and unit scale.
 */
using UnityEngine;
using System.Collections;

public class talkpaopao : MonoBehaviour {
  public UILabel textLabel;
  public bool startgame;
  public GameObject readyObj;
  public float waittime = 2.0f;
  // Use this for initialization
  void Start () {
    StartCoroutine(waitDestroy());
	}
  public void setText(string t,bool s)
  {
    textLabel.text = t;
    startgame = s;
  }
  IEnumerator waitDestroy()
  {
    yield return new WaitForSeconds(waittime);
    Destroy(gameObject);
    // Destroy takes effect only at the end of the frame, so the rest of the coroutine still runs
    // and can read transform.parent.
    if (startgame)
    {
      GameObject init = Instantiate(readyObj) as GameObject;
      init.transform.parent = transform.parent;
      init.transform.localScale = Vector3.one;
      init.transform.localPosition = Vector3.zero;
    }
  }
  public void shakePostion()
  {
    iTween.ShakePosition(gameObject, new Vector3(0.03f, 0.03f), 1);
  }
}
