using UnityEngine;

/// <summary>
/// Draws a two-point line between start and end, updated every frame so it follows both ends.
/// </summary>
public class RenderRope : MonoBehaviour {
	public Transform start;
	public Transform end;
	private LineRenderer linerender;

	// Use this for initialization
	void Start () {
		linerender=GetComponent<LineRenderer>();
		
		if (linerender) {
			linerender.SetVertexCount(2);
		}
	}
	
	// Update is called once per frame
	void Update () {
		linerender.SetPosition(0,start.position);
		linerender.SetPosition(1,end.position);
	}
}
