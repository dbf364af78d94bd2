/*
 * Records the scale and position in Awake. On disable it rewinds and re-enables TweenScale and the
 * optional position and alpha tweens, and restores the recorded values with alpha 0, so the next
 * enable starts from the same state. A TweenScale on the same object is required, or OnDisable
 * throws.
 */
using UnityEngine;

public class TweenScaleControlUI : MonoBehaviour {

	TweenScale tweenscale;
	Vector3 scale;
	Vector3 pos;


	public TweenPosition tweenpos;
	public TweenAlpha tweenalpha;
	public UISprite uisprite;



	void Awake()
	{
		tweenscale = GetComponent<TweenScale> ();
		scale = transform.localScale;
		pos = transform.localPosition;
	}

	void Start()
	{
		
	}

	void OnDisable()
	{
		tweenscale.ResetToBeginning();
		transform.localScale = scale;
		tweenscale.enabled = true;

		if(tweenpos!=null)
		{
			tweenpos.ResetToBeginning();
			tweenpos.enabled = true;
			transform.localPosition = pos;
		}

		if(tweenalpha!=null&&uisprite!=null)
		{
			tweenalpha.ResetToBeginning();
			tweenalpha.enabled = true;
			uisprite.alpha = 0;
		}
	}

}
