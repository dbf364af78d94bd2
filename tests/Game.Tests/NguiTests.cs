/*
 * Exercises the NGUI replacement through the game's own scripts. OnablePlayTweenUI slides a panel
 * with TweenPosition when the panel becomes active and slides it back on MoveToLeft. ControlUITV
 * turns a Return key press into the button's onClick, which runs the method named in its
 * EventDelegate. Each test resets the engine and builds its objects by hand, with the tween
 * disabled until a script starts it.
 */
using AnimationOrTween;
using UnityEngine;
using Xunit;

// The NGUI replacement through the game's scripts: a panel's slide tween and a TV-remote click.
public class NguiTests
{
    [Fact]
    public void OnablePlayTweenSlidesToThenBackAndCallsFinished()
    {
        Engine.Reset();
        GameObject go = new GameObject("panel");
        // The object is inactive while it is set up, so the slide starts only when it is made
        // active below.
        go.SetActive(false);
        TweenPosition tp = go.AddComponent<TweenPosition>();
        tp.to = new Vector3(120, 0, 0);
        tp.duration = 0.5f;
        tp.enabled = false;
        int finished = 0;
        tp.AddOnFinished(() => finished++);
        OnablePlayTweenUI slide = go.AddComponent<OnablePlayTweenUI>();
        slide.tweenpos = tp;
        slide.moveToRight = true;

        go.SetActive(true);
        Engine.Frames(15);
        // At 1/60 s per frame, 15 frames are 0.25 s, half of the 0.5 s duration, so x is 60, half
        // of 120; the 16 further frames pass the end.
        Assert.Equal(60f, go.transform.localPosition.x, 2);
        Assert.Equal(0, finished);
        Engine.Frames(16);
        Assert.Equal(tp.to, go.transform.localPosition);
        Assert.Equal(1, finished);
        // At the end the tween disables itself and has called the finished handler once.
        Assert.False(tp.enabled);

        // MoveToLeft plays the same tween backward to from, which calls the finished handler a
        // second time.
        slide.MoveToLeft();
        Engine.Frames(31);
        Assert.Equal(tp.from, go.transform.localPosition);
        Assert.Equal(2, finished);
    }

    [Fact]
    public void ReturnOnControlUITVRunsTheMethodTheButtonNames()
    {
        Engine.Reset();
        GameObject panel = new GameObject("panel");
        TweenPosition tp = panel.AddComponent<TweenPosition>();
        tp.enabled = false;
        OnablePlayTweenUI slide = panel.AddComponent<OnablePlayTweenUI>();
        slide.tweenpos = tp;

        GameObject menu = new GameObject("menu");
        menu.SetActive(false);
        GameObject btn = new GameObject("back");
        btn.transform.parent = menu.transform;
        new GameObject("choose").transform.parent = btn.transform;
        TVBtn tv = btn.AddComponent<TVBtn>();
        // The onClick delegate names MoveToLeft on the slide script by string.
        btn.AddComponent<UIButton>().onClick.Add(new EventDelegate(slide, "MoveToLeft"));
        ControlUITV control = menu.AddComponent<ControlUITV>();
        control.buttons = new[] { tv };
        // A 1 by 1 grid holding the single button.
        control.XCount = control.YCount = 1;
        menu.SetActive(true);

        Engine.Frame();
        // A frame with no key pressed leaves the tween untouched.
        Assert.False(tp.enabled);
        Input.SetKey(KeyCode.Return, true);
        Engine.Frame();
        Assert.True(tp.enabled);
        // Return ran MoveToLeft, which enabled the tween in the Reverse direction.
        Assert.Equal(Direction.Reverse, tp.direction);
    }
}
