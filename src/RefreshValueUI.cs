using UnityEngine;

public class RefreshValueUI : MonoBehaviour {
	ControlUITV controlTv;
	// Use this for initialization
	void Awake(){
		controlTv = this.GetComponent<ControlUITV>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Pressing either arrow key rebuilds the remote-style menu, so it refreshes once per key
		// press.
		if(Input.GetKeyDown(KeyCode.UpArrow)||Input.GetKeyDown(KeyCode.DownArrow)){
			controlTv.refresh();
		}
	}
}
