/*
 * Moves a reward object along a set path and turns a shot at it into points. Start sends it along
 * paths with iTween, which adds a leg from its current position to the first point, and hooks the
 * Spine event stream. Shoot stops the motion and collisions, plays the "dead" animation and passes
 * gamereward.point with the shooter's JoyControl to gamecontrol.InitPoint; the "dead" event from
 * that animation then destroys the object and spawns an effect. Leaving the camera view also
 * destroys it.
 */
using Spine;
using System.Collections;
using UnityEngine;


public class GameReward : MonoBehaviour {
	public Transform[] paths;
	public gameReward gamereward;
	public GameControl gamecontrol;
	public SkeletonAnimation skeletonAnimation;

	void Start () 
	{
		Hashtable args =new Hashtable();
		args.Add("path",paths);
		args.Add("easeType",iTween.EaseType.linear);
        args.Add("speed", 10f);
        args.Add("movetopath", true);
        args.Add("orienttopath", false);
		iTween.MoveTo (gameObject, args);

        switch (gamereward.name)
        {
            case "Bird":
                break;
        }

        if(skeletonAnimation != null)
        skeletonAnimation.state.Event += new Spine.AnimationState.EventDelegate(HandleEvent);
	}
	private void HandleEvent (Spine.AnimationState state, int trackIndex, Spine.Event e) {
        switch (e.Data.name)
        {
            case "dead":
				// Destroy is deferred to the end of the frame, so transform.position on the next
				// line still reads the live position.
				Destroy(gameObject);
				EffectManager.initPref(EffectEnum.E_Bo, transform.position);
                break;
        }
	}
	void OnDrawGizmos(){
		if (paths.Length>0) {
			iTween.DrawLine(paths,Color.yellow);
			iTween.DrawPath(paths,Color.red);		
		}
	}
    public void Shoot(JoyControl control)
    {
        Destroy(GetComponent<iTween>());
        Destroy(collider2D);
        rigidbody2D.isKinematic = true;
        if (skeletonAnimation)
        {
            skeletonAnimation.state.SetAnimation(0, "dead", false);
        }
        gamecontrol.InitPoint(GameManager.WorldToUI(transform.position), GameManager.WorldToUI(transform.position), Color.white, gamereward.point, false, control);
        AudioSource.PlayClipAtPoint(SoundsManager.getByName(gamereward.sound), transform.position);
    }
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
