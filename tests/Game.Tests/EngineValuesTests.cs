/*
 * Checks state that the game scripts carry across frames and runs: the music switch, and keys that
 * must fire once per press. NewFolder points the persistent-data path at a fresh temp folder, and
 * StartMusic resets the engine and runs two frames so the music component reads that folder.
 * NewFolder must therefore run before StartMusic.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EngineValuesTests
    {
        /// <summary>
        /// The panel's back key reaches this component as an OnClick message, and each message adds
        /// one.
        /// </summary>
        public class ClickCounter : MonoBehaviour
        {
            public int clicks;
            void OnClick() { clicks++; }
        }

        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
            return dir;
        }

        /// <summary>
        /// The two frames let the music component start up and apply the saved switch to the
        /// AudioSource.
        /// </summary>
        static AudioSource StartMusic()
        {
            Engine.Reset();
            GameObject go = new GameObject("Music");
            AudioSource a = go.AddComponent<AudioSource>();
            go.AddComponent<Music>();
            Engine.Frames(2);
            return a;
        }

        [Fact]
        public void MusicOffIsKeptAcrossARestartInTheSameFolder()
        {
            // Kept so the test can point back at the first folder after the switch was turned off
            // there.
            string saves = NewFolder();
            Assert.Equal(1f, StartMusic().volume);
            Music.MusicPlayOrStop();
            Assert.False(Music.isMaudioStateActive());

            NewFolder();
            Assert.Equal(1f, StartMusic().volume);
            Assert.True(Music.isMaudioStateActive());

            // Back in the first folder the switch is off again, and volume is 0, so the state
            // comes from that folder.
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", saves);
            Assert.Equal(0f, StartMusic().volume);
            Assert.False(Music.isMaudioStateActive());
        }

        [Fact]
        public void BackAndConfirmKeysFireOnceOnTheFrameTheyGoDown()
        {
            Engine.Reset();
            ClickCounter back = new GameObject("back").AddComponent<ClickCounter>();
            GameObject panel = new GameObject("panel");
            panel.SetActive(false);
            ControlUITV tv = panel.AddComponent<ControlUITV>();
            tv.buttons = new TVBtn[0];
            tv.XCount = 1;
            tv.YCount = 1;
            tv.backBtn = back.gameObject;
            // The panel is switched on only after its fields are set, and one frame runs before
            // any key is pressed.
            panel.SetActive(true);
            Engine.Frame();

            Input.SetKey(KeyCode.Escape, true);
            Engine.Frame();
            Assert.Equal(1, back.clicks);
            // Escape stays down for four frames in all but gives one click; only a release and a
            // new press count again.
            Engine.Frames(3);
            Input.SetKey(KeyCode.Escape, false);
            Engine.Frame();
            Assert.Equal(1, back.clicks);
            Input.SetKey(KeyCode.Escape, true);
            Engine.Frame();
            Assert.Equal(2, back.clicks);

            Input.SetKey(KeyCode.Return, true); // held, while a menu polls GameManager's confirm check
            Engine.Frame();
            Assert.True(GameManager.isKeyEnter());
            Engine.Frame();
            Assert.False(GameManager.isKeyEnter());
        }
    }
}
