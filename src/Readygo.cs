/*
 * Plays the ready-go intro by enabling the scale and alpha tweens. It then plays this object's
 * audio after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class Readygo : MonoBehaviour {

    public TweenScale[] scale;
    public TweenAlpha[] alpha;

	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("FirstBattle", 0) == 0)
        {
            StartCoroutine(PlayEffect());
        }
        else
        {
            StartCoroutine(PlayEffect());
        }
	}
    IEnumerator PlayEffect()
    {
        for (int i = 0; i < scale.Length; i++)
        {
            scale[i].enabled = true;
        }
        for (int i = 0; i < alpha.Length; i++) {
            alpha[i].enabled = true;
        }
        yield return new WaitForSeconds(0.2f);
        // The 0.2-second wait lets the tweens start before the sound plays.
        audio.Play();
    }
	// Update is called once per frame
	void Update () {
		
	}

    public void Go()
    {
        // Setting the game state to GAMING happens at once, while the object stays visible for two
        // more seconds before it is destroyed.
        GameManager.gameproduce = GameProduce.GAMING;
        StartCoroutine(waitDestroy());
    }

    IEnumerator waitDestroy()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
