/*
 * Sets this object's own ParticleSystem renderer to sortingOrder order, if it has one.
 */
using UnityEngine;

public class ParticleRenderOderN : MonoBehaviour {
	public int order; 
	void Start () {
		ParticleSystem pst = GetComponent<ParticleSystem>();
		if (pst) {
			pst.renderer.sortingOrder = order;
		}
	}
}
