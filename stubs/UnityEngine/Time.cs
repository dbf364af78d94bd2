// Stand-in of the Unity engine: Time, advanced by Engine.Frame in steps of 1/60 s of game time.
using System.Diagnostics;

namespace UnityEngine
{
    public class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static float delta;
        static float unscaledDelta;
        internal static double timeValue;
        internal static double timeSinceLevelLoadValue;
        internal static bool inFixedStep;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; private set; }

        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : delta; } }
        public static float unscaledDeltaTime { get { return unscaledDelta; } }
        /// <summary>
        /// This gives the same value inside fixed steps, where Unity's Time.time gives fixedTime.
        /// </summary>
        public static float time { get { return (float)timeValue; } }
        public static float timeSinceLevelLoad { get { return (float)timeSinceLevelLoadValue; } }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void BeginFrame(float frameTime)
        {
            frameCount++;
            unscaledDelta = frameTime;
            // The frame time is not capped here, whereas Unity caps deltaTime at maximumDeltaTime.
            delta = frameTime * timeScale;
            timeValue += delta;
            timeSinceLevelLoadValue += delta;
        }

        internal static void Reset()
        {
            frameCount = 0;
            delta = 0;
            unscaledDelta = 0;
            timeValue = 0;
            timeSinceLevelLoadValue = 0;
            inFixedStep = false;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
