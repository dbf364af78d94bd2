using UnityEngine;

/// <summary>
/// Holds inspector references only; it has no behaviour of its own.
/// </summary>
public class GetTransformNeed : MonoBehaviour {
	public Transform transNeed;
	public SkeletonAnimation skeletonanimation;
	// Use this for initialization
	void Start () {
	
	}
}
