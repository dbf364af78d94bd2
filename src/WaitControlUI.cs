/*
 * Keeps the sibling ControlUITV disabled for 0.7 seconds of real time after Awake, then enables it
 * once, together with the optional box collider. The collider is disabled at Awake only when fight
 * touch buttons are shown.
 */
using UnityEngine;

public class WaitControlUI : MonoBehaviour {

  private ControlUITV controlui;
  private float startTime;
  private bool isHaveDone;

  public BoxCollider boxcollider;

  private float waitTimeLength = 0.7f;

  void Awake()
  {
    controlui = transform.GetComponent<ControlUITV>();

    startTime = Time.realtimeSinceStartup;

    if(controlui)
    {
      controlui.enabled=false;
    }
    if(boxcollider&&GameManager.showFightTouchButtons)
    {
      boxcollider.enabled = false;
    }
  }
  // Use this for initialization
  void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
    if(controlui&&!isHaveDone)
    {
      // Disabling again every frame overrides anything that enables the control during the wait.
      if(controlui.enabled)
      {
        controlui.enabled = false;
      }
      if (Time.realtimeSinceStartup - startTime > waitTimeLength)
      {
        controlui.enabled = true;
        isHaveDone = true;
        if(boxcollider)
        {
          boxcollider.enabled = isHaveDone;
        }
      }
    }
	}
}
