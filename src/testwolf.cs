using UnityEngine;
using Spine.Unity;

/// <summary>
/// Holds no behaviour.
/// </summary>
public class testwolf : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
