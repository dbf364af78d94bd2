/*
 * Builds one-bone skeletons and timelines directly, applies them at chosen times and checks the
 * bone values. The last test plays a queued animation through SkeletonAnimation and waits for a
 * game script to react to its event.
 */
using System.Collections.Generic;
using Spine;
using UnityEngine;
using Xunit;

// The Spine runtime pieces in src/Spine on the replacement runtime, and a game script's Spine event.
public class SpineTests
{
    // Fires the event "dead" once the animation's time reaches 0.1 s.
    class DeadAt : Timeline
    {
        public void Apply(Skeleton skeleton, float lastTime, float time, List<Spine.Event> events, float alpha)
        {
            // The event fires only when 0.1 s falls within the span from lastTime to time, so
            // applying again later does not repeat it.
            if (lastTime < 0.1f && time >= 0.1f) events.Add(new Spine.Event(new EventData("dead")));
        }
    }

    static Skeleton OneBone(float setupScale)
    {
        SkeletonData data = new SkeletonData();
        // The setup scale goes on both axes, so scale timelines are multiplied by it.
        data.bones.Add(new BoneData("b") { scaleX = setupScale, scaleY = setupScale });
        return new Skeleton(data);
    }

    [Fact]
    public void RotateTurnsTheShortWayInterpolatesAndBlends()
    {
        Skeleton sk = OneBone(1);
        RotateTimeline wrap = new RotateTimeline(2);
        wrap.SetFrame(0, 0, 0);
        wrap.SetFrame(1, 1, 350);
        // Time 2 is past the last key, so the bone takes 350. By the short way that is 350 - 360 =
        // -10.
        wrap.Apply(sk, 0, 2, null, 1);
        Assert.Equal(-10, sk.bones[0].rotation, 3);

        RotateTimeline keys = new RotateTimeline(3);
        keys.SetFrame(0, 0, 0);
        keys.SetFrame(1, 1, 40);
        keys.SetFrame(2, 2, 100);
        sk = OneBone(1);
        // 1.5 s is halfway from 40 to 100, giving 70. With alpha 0.5 the bone goes half the way
        // from its setup of 0, giving 35.
        keys.Apply(sk, 0, 1.5f, null, 1);
        Assert.Equal(70, sk.bones[0].rotation, 3);
        sk = OneBone(1);
        keys.Apply(sk, 0, 1.5f, null, 0.5f);
        Assert.Equal(35, sk.bones[0].rotation, 3);
    }

    [Fact]
    public void ScaleMultipliesTheSetupScale()
    {
        Skeleton sk = OneBone(0.5f);
        ScaleTimeline t = new ScaleTimeline(2);
        // Frames are read as time, x, y: scale 1,1 at 0 s and 2,4 at 1 s. At 0.5 s x is 1.5 × 0.5
        // = 0.75; past the end y is 4 × 0.5 = 2.
        t.frames = new float[] { 0, 1, 1, 1, 2, 4 };
        t.Apply(sk, 0, 0.5f, null, 1);
        Assert.Equal(0.75f, sk.bones[0].scaleX, 3);
        t.Apply(sk, 0, 3, null, 1);
        Assert.Equal(2, sk.bones[0].scaleY, 3);
    }

    [Fact]
    public void GameRewardGoesWhenItsQueuedDeadAnimationFiresDead()
    {
        Engine.Reset();
        GameObject go = new GameObject("reward");
        SkeletonAnimation sa = go.AddComponent<SkeletonAnimation>();
        sa.skeletonDataAsset = new SkeletonDataAsset();
        sa.Reset();
        sa.skeleton.data.animations.Add(new Spine.Animation("dead", new List<Timeline> { new DeadAt() }, 1));
        GameReward reward = go.AddComponent<GameReward>();
        reward.paths = new Transform[] { new GameObject("p0").transform, new GameObject("p1").transform };
        reward.skeletonAnimation = sa;
        Engine.Frame();

        sa.state.SetAnimation(0, "idle", true);
        // "dead" is queued after the looping idle with a 0.3 s delay, so it does not fire at once.
        sa.state.AddAnimation(0, "dead", false, 0.3f);
        Engine.Frames(20);
        // A Unity object tests false once destroyed, so these asserts check that GameReward has
        // removed the object by frame 30 but not by frame 20.
        Assert.True(go);
        Engine.Frames(10);
        Assert.False(go);
    }
}
