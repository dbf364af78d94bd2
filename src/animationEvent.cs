/*
 * Gets the attached SkeletonAnimation at start and subscribes an empty handler to its animation
 * events.
 */
using UnityEngine;
public class animationEvent : MonoBehaviour {

	public SkeletonAnimation skeleton;

	void Start () {
		skeleton = GetComponent < SkeletonAnimation > ();
		skeleton.state.Event += HandleEvent;
	}

	void HandleEvent (Spine.AnimationState state, int trackIndex, Spine.Event e) {
	}



}
