/*
 * Once at Start, sets sortingOrder on this object's own MeshRenderer, if present.
 */
using UnityEngine;

public class meshrenderOrderN : MonoBehaviour {
public int order;
	// Use this for initialization
	void Start () {
		MeshRenderer mr = GetComponent<MeshRenderer>();
		if (mr)
		{
			mr.sortingOrder = order;
		}
	}
	
}
