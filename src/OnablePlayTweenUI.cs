/*
 * Slides a panel with its position tween whenever it is enabled, forward when moveToRight is set
 * and reversed otherwise, except in touch-button mode.
 */
using UnityEngine;

public class OnablePlayTweenUI : MonoBehaviour {

    /// <summary>
    /// 表示向左还是向右滑向中心
    /// </summary>
    public bool moveToRight;
    public TweenPosition tweenpos;


    void OnEnable()
    {
        if (GameManager.showFightTouchButtons)
        {
            return;
        }

        if (tweenpos != null)
        {
            if (moveToRight)
            {
                tweenpos.PlayForward();
            }
            else
            {
                tweenpos.PlayReverse();
            }
        }
    }

    /// <summary>
    /// Plays forward only when moveToRight is set and otherwise does nothing, while MoveToLeft
    /// always reverses.
    /// </summary>
    public void MoveToRight()
    {
        if (tweenpos != null)
        {
            if (moveToRight)
            {
                tweenpos.PlayForward();
            }
        }
    }

    public void MoveToLeft()
    {
        if (tweenpos != null)
        {
            tweenpos.PlayReverse();
        }
    }
}
