/*
 * Tints every child SpriteRenderer toward a target color set by setColor, which also shows or
 * hides hideObj. SetPicColor runs forever from Start and moves each renderer 10 × deltaTime of the
 * way per fixed update, so a change fades in rather than snapping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneBlack : MonoBehaviour {
	public SpriteRenderer[] renders;
	public GameObject hideObj;

	Color color = Color.white;
	// Use this for initialization
	void Start () {
		// Replaces any inspector-assigned array with the SpriteRenderers found on this object and
		// its children.
		renders = GetComponentsInChildren<SpriteRenderer> ();
		StartCoroutine (SetPicColor ());
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	public void setColor(Color c, bool showHideObj)
	{
		color = c;
		if(hideObj)
		{
			hideObj.SetActive(showHideObj);
		}
	}
	
	IEnumerator SetPicColor()
	{
		while(true)
		{
			for (int i = 0; i < renders.Length; i++)
			{
				renders [i].color = Color.Lerp (renders [i].color, color, Time.deltaTime * 10);
			}
			yield return new WaitForFixedUpdate();
		}
	}
}
