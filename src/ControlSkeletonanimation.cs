using UnityEngine;
using Spine.Unity;

/// <summary>
/// Plays a character's visual effects: an Animator clip "1" with the attached audio while Music
/// pauses, a set of particle systems, and Spine "down" and "up" animations. PlayUp resumes Music.
/// </summary>
public class ControlSkeletonanimation : MonoBehaviour {

	private Animator animator;

	public SkeletonAnimation skeletonanimation;
	
	public ParticleSystem[] paritcles;
	// Use this for initialization
	void Start () {
		// PlayAnimator depends on this component, which is fetched once in Start.
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayAnimator()
	{
		animator.Play("1");

		audio.Play ();
		Music.Pause ();
	}

	public void PlayParticles()
	{
		for (int i = 0; i < paritcles.Length; i++)
		{
			paritcles[i].Play();
		}
	}

	public void PlayDown()
	{
		if(skeletonanimation)
		{
			skeletonanimation.state.SetAnimation(0,"down",false);
			// Queues a looping idle to follow the one-shot "down" after a 0.5 second delay.
			skeletonanimation.state.AddAnimation(0,"idle",true,0.5f);
		}
	}

	public void PlayUp()
	{
		if (skeletonanimation)
		{
			skeletonanimation.state.SetAnimation(0, "up", false);
			// After "up" the loop is "idle2", not "idle".
			skeletonanimation.state.AddAnimation(0, "idle2", true, 0.5f);
		}
		Music.Continue ();
	}
}
