/*
 * Implements an energy orb. It waits half a second, then glides toward its owner's weapon gauge,
 * and on arrival it adds its energy to that player's weapon-energy total and removes itself.
 */
using UnityEngine;
using System.Collections;

public class EnergyBall : MonoBehaviour {
	public float speed=5;
	Vector2 targetPos;
	public int energy=10;
	public JoyControl controller;
	
	bool fly;

	// Use this for initialization
	void Start () {
        // The target is read once in Start, so the ball does not follow a gauge that moves later.
        if(controller == JoyControl.main) {
		    targetPos=GameObject.FindWithTag("weaponSlider").transform.position;
        }
		else {
		    targetPos=GameObject.FindWithTag("weaponSlider2P").transform.position;
		}

		StartCoroutine(waitFly(0.5f));
	}
	
	// Update is called once per frame
	void Update () {
		if(fly) {
			// A lerp factor of speed*deltaTime*2 closes a fixed share of the gap each frame. At
			// speed 5 and 60 fps that is about 0.17, so the ball slows as it nears the target.
			transform.position=Vector2.Lerp(transform.position,targetPos,speed*Time.deltaTime*2);
			if(Vector2.Distance(transform.position,targetPos)<0.1f) {
				// Unity destroys the object at the end of the frame, so the energy is still added
				// below.
				Destroy(gameObject);
				if(controller == JoyControl.main) {
					GameManager.weaponEnergy1P+=energy;
				} else {
					GameManager.weaponEnergy2P+=energy;
				}
			}
		}
	}

    IEnumerator waitFly(float time) {
        yield return new WaitForSeconds(time);
		fly = true;
    }
}
