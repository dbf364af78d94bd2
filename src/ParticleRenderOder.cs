/*
 * Sets sortingOrder to order on the renderers of the ParticleSystems found on this object and its
 * children.
 */
using UnityEngine;

public class ParticleRenderOder : MonoBehaviour {
	public int order; 
	void Start () {
		ParticleSystem [] T = GetComponentsInChildren<ParticleSystem> ();
		for(int i =0;i<T.Length;i++){
			T[i].renderer.sortingOrder = order;
		}
		ParticleSystem pst = GetComponent<ParticleSystem>();
		if (pst) {
			pst.renderer.sortingOrder = order;
		}
	}
}
