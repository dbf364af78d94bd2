using UnityEngine;

public class RandomChild : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps exactly one child active, picked at random. With no children the loop does not
		// run.
		int i = Random.Range(0,transform.childCount);
		for (int j=0; j<transform.childCount; j++) {
			if (j==i) {
				transform.GetChild(j).gameObject.SetActive(true);
			} else {
				transform.GetChild(j).gameObject.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
