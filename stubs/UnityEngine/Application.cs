// Stand-in of the Unity engine: Application (scene loads, quit, log callback, data paths).
using System;
using System.IO;

namespace UnityEngine
{
    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static string loadedLevelNameValue = "";
        internal static LogCallback logCallback;

        public static int targetFrameRate = -1;

        public static string loadedLevelName { get { return loadedLevelNameValue; } }

        // The level is loaded at the end of the frame; the new scene is empty.
        public static void LoadLevel(string name)
        {
            // Any name is accepted, while Unity refuses a level that is not in the build settings.
            Engine.pendingLevel = name;
            Engine.pendingLoad = null;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            op.level = name;
            Engine.pendingLoad = op;
            Engine.pendingLevel = null;
            return op;
        }

        public static void Quit()
        {
            Engine.quitRequested = true;
        }

        public static void RegisterLogCallback(LogCallback handler)
        {
            logCallback = handler;
        }

        public static string persistentDataPath
        {
            get
            {
                // An environment variable can set this folder, while Unity builds it from the
                // company and product names instead.
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }
    }
}
