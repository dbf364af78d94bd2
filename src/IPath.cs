/*
 * Loops its object endlessly along paths with iTween at linear speed 8, with movetopath off so no
 * leg from its current position is added, and draws the path as gizmos.
 */
using System.Collections;
using UnityEngine;

public class IPath : MonoBehaviour {
	public Transform[] paths;
	// Use this for initialization
	void Start () {
		Hashtable args =new Hashtable();
		args.Add("path",paths);
		args.Add("easeType",iTween.EaseType.linear);
		args.Add("loopType","loop");
        args.Add("speed", 8f);
        args.Add("movetopath", false);
        args.Add("orienttopath", false);
		iTween.MoveTo (gameObject, args);
	}
	void OnDrawGizmos(){
		iTween.DrawLine(paths,Color.yellow);
		iTween.DrawPath(paths,Color.red);		
	}

}
