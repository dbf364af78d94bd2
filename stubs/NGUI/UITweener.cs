// Replacement of NGUI: UITweener and its tweens (TweenScale, TweenPosition, TweenRotation, TweenAlpha).
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

/// <summary>
/// While enabled, moves a factor from 0 to 1 (or back when played in reverse) over duration seconds
/// and applies animationCurve(factor) between from and to. A Once run ends by turning the tween off
/// and calling onFinished; Loop starts over; PingPong turns round at each end.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
	public Style style = Style.Once;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	float mSign = 1f;

	public Direction direction { get { return mSign < 0f ? Direction.Reverse : Direction.Forward; } }

	public void AddOnFinished(EventDelegate.Callback call) { onFinished.Add(new EventDelegate(call)); }

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	void Play(bool forward)
	{
		mSign = forward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>
	/// Puts the value back at the start of the current direction: from, or to when reversed.
	/// </summary>
	public void ResetToBeginning()
	{
		mFactor = mSign < 0f ? 1f : 0f;
		Sample(mFactor);
	}

	protected void Update()
	{
		// UI tweens run on unscaled time, so they play while the game is paused.
		float delta = Time.unscaledDeltaTime;
		mFactor += duration > 0f ? mSign * delta / duration : mSign;

		if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f) mFactor -= (float)System.Math.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mSign = -mSign; }
			else if (mFactor < 0f) { mFactor = -mFactor; mSign = -mSign; }
		}
		else if (mSign > 0f ? mFactor >= 1f : mFactor <= 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor);
			enabled = false;
			EventDelegate.Execute(onFinished);
			return;
		}
		Sample(mFactor);
	}

	void Sample(float factor)
	{
		OnUpdate(animationCurve != null ? animationCurve.Evaluate(factor) : factor);
	}

	// v is 0 at from and 1 at to; a curve may take it beyond.
	protected abstract void OnUpdate(float v);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float v) { transform.localScale = from + (to - from) * v; }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float v) { transform.localPosition = from + (to - from) * v; }
}

// Turns through the Euler angles between from and to, so 0 to 360 makes a whole turn.
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float v) { transform.localRotation = Quaternion.Euler(from + (to - from) * v); }
}

// Fades the UIRect (widget or panel) on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float v)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null) rect.alpha = from + (to - from) * v;
	}
}
