/*
 * Once at Start, sets sortingOrder on every MeshRenderer here and in children.
 */
using UnityEngine;

public class meshrenderOrder : MonoBehaviour {
public int order;
	// Use this for initialization
	void Start () {
		MeshRenderer[] mrs = GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer mr in mrs)
		{
			mr.sortingOrder = order;
		}
	}
	
}
