/*
 * mistPic flickers the _Distance float on this renderer's material instance ten times, toggling
 * between 0 and 0.005 every 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneMistiness : MonoBehaviour {
	
	Material mistMat;
	// Use this for initialization
	void Start () {
		mistMat = renderer.material;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void mistPic()
	{
		StartCoroutine (mist ());
	}
	IEnumerator mist()
	{
		for (int i = 0; i < 10; i++)
		{
			float value = mistMat.GetFloat ("_Distance");
			
			mistMat.SetFloat ("_Distance", value == 0 ? 0.005f : 0);
			yield return new WaitForSeconds (0.1f);
		}
	}
}
