/*
 * Checks the engine's frame loop through small game scripts: delayed and end-of-frame callbacks,
 * scaled timers against real-time timers, objects that survive a scene load, and the Start, Update
 * and coroutine cycle up to Destroy. Each test starts with Engine.Reset so no object or clock
 * carries over, and it moves frames only through Engine.Frame and Engine.Frames.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EngineTests
    {
        [Fact]
        public void MonoComponentCallsBackAfterTheDelayOrAtTheEndOfTheFrame()
        {
            Engine.Reset();
            MonoComponent mc = new GameObject("mc").AddComponent<MonoComponent>();
            int late = 0, zeroAt = 0;
            bool ranAtOnce = false;
            // The counts below imply a 1/60 s frame: 0.5 s is 30 frames, so there is no call after
            // 1 + 28 frames and one call on frame 30.
            mc.StartCoroutine(0.5f, o => late++);
            mc.OnUpdate = t =>
            {
                // The handler clears itself, so the zero-delay callback is queued only once, from
                // inside frame 1.
                mc.OnUpdate = null;
                mc.StartCoroutine(0f, o => zeroAt = Time.frameCount);
                // A zero delay must not run inside StartCoroutine itself; zeroAt still becomes 1
                // because the callback runs later in that same frame.
                ranAtOnce = zeroAt != 0;
            };
            Engine.Frame();
            Assert.False(ranAtOnce);
            Assert.Equal(1, zeroAt);
            Engine.Frames(28);
            Assert.Equal(0, late);
            Engine.Frame();
            Assert.Equal(1, late);
        }

        [Fact]
        public void IsTimeTriggerCountsScaledFramesOrTheRealClock()
        {
            Engine.Reset();
            BaseMono b = new GameObject("b").AddComponent<BaseMono>();
            Time.timeScale = 0.5f;
            b.IsTimeGetTime(false);
            // With timeScale 0.5 each frame adds 1/120 s: after 11 frames the total is about 0.092
            // s, under 0.095, and after the 12th it is 0.1 s.
            for (int i = 0; i < 11; i++)
            {
                Engine.Frame();
                Assert.False(b.IsTimeTrigger(false, 0.095f));
            }
            Engine.Frame();
            Assert.True(b.IsTimeTrigger(false, 0.095f));

            // A time scale of 0 stops scaled time, so the true argument must read the real clock:
            // the 80 ms sleep passes the 0.05 s limit.
            Time.timeScale = 0f;
            b.IsTimeGetTime(true);
            Assert.False(b.IsTimeTrigger(true, 0.05f));
            Thread.Sleep(80);
            Assert.True(b.IsTimeTrigger(true, 0.05f));
        }

        [Fact]
        public void MusicSurvivesASceneLoadAndAPlainObjectDoesNot()
        {
            Engine.Reset();
            // Gives this test its own persistent data folder before any script reads it.
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            GameObject musicObject = new GameObject("Music");
            AudioSource source = musicObject.AddComponent<AudioSource>();
            AudioClip clip = new AudioClip();
            musicObject.AddComponent<Music>().music = new AudioClip[] { clip };
            GameObject plain = new GameObject("plain");
            Engine.Frame();
            Application.LoadLevel("MainMenu");
            // LoadLevel takes effect on the next frame, so the plain object is still alive right
            // after the call.
            Assert.True(plain != null);
            Engine.Frame();
            Assert.Equal("MainMenu", Application.loadedLevelName);
            // == is used because a destroyed object compares equal to null even while the
            // reference is still held.
            Assert.True(plain == null);
            Assert.True(musicObject != null);
            // Index 0 puts the first clip of the Music that was kept onto its AudioSource, playing
            // in a loop.
            Music.LoadMusic(0);
            Assert.True(source.loop);
            Assert.Same(clip, source.clip);

            // The scene that holds it is loaded again: the new Music goes, the first plays on.
            GameObject again = new GameObject("Music");
            again.AddComponent<AudioSource>();
            again.AddComponent<Music>().music = new AudioClip[] { clip };
            Engine.Frame();
            Assert.True(again == null);
            Assert.True(musicObject != null);
        }

        [Fact]
        public void ScriptsGetStartUpdateAndCoroutineUntilDestroyed()
        {
            Engine.Reset();
            GameObject go = new GameObject("black");
            SpriteRenderer pic = new GameObject("pic").AddComponent<SpriteRenderer>();
            pic.transform.parent = go.transform;
            SceneBlack black = go.AddComponent<SceneBlack>();
            black.setColor(new Color(0f, 0f, 0f), false);
            go.AddComponent<CloudScene>().endX = -100;
            Engine.Frames(6);
            // A red value under 0.5 shows that the black colour set on SceneBlack reached the
            // child sprite within six frames.
            Assert.True(pic.color.r < 0.5f);
            Assert.True(go.transform.position.x < -0.09f);
            UnityEngine.Object.Destroy(go);
            // Destroy is deferred until the end of the frame, so the component still exists until
            // the next Frame.
            Assert.True(black != null);
            Engine.Frame();
            Assert.True(black == null);
            Assert.True(go == null);
        }
    }
}
