/*
 * While enabled, hides every object in objs; on disable, resets the Spine animation if one is set
 * and shows the objects again.
 */
using UnityEngine;
public class SpineAnimationControlUI : MonoBehaviour {
	public GameObject[] objs;
	public SkeletonAnimation spineAnimation;
	void Start () {
	
	}
	
	void OnEnable(){
		if(objs!=null){
			for(int i=0;i<objs.Length;i++){
				objs[i].SetActive(false);
			}
		}
	}
	
	void OnDisable(){
		if(spineAnimation!=null)
		{
			spineAnimation.Reset();
		}
		if(objs!=null){
			for(int i=0;i<objs.Length;i++){
				objs[i].SetActive(true);
			}
		}
	}
}
