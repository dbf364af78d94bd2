/*
 * setPos draws a line between two points by writing positions 0 and 1 of linerenderer.
 */
using UnityEngine;

public class ropeRoot : MonoBehaviour {
	public LineRenderer linerenderer;
	// Use this for initialization
	void Start () {
	
	}

	public void setPos(Vector3 start, Vector3 end)
	{
		linerenderer.SetPosition(0,start);
		linerenderer.SetPosition(1,end);
	}
}
