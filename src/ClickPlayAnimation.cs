using UnityEngine;

/// <summary>
/// Plays the hit animation once when tapped, then queues the idle animation to loop after it on the
/// same track.
/// </summary>
public class ClickPlayAnimation : MonoBehaviour 
{
	public SkeletonAnimation skeletonAnimation;
	public string hitanim;
	public string idleanim;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnClick()
	{
		if(skeletonAnimation)
		{
			skeletonAnimation.state.SetAnimation(0,hitanim,false);
			skeletonAnimation.state.AddAnimation(0,idleanim,true,0);
		}
	}
}
