// Stand-in of the Unity engine: Debug, one console line per message, passed on to the log callback.
using System;

namespace UnityEngine
{
    public class Debug
    {
        public static void Log(object message)
        {
            Write(message, LogType.Log, "");
        }

        public static void LogWarning(object message)
        {
            Write(message, LogType.Warning, "Warning: ");
        }

        public static void LogError(object message)
        {
            Write(message, LogType.Error, "Error: ");
        }

        static void Write(object message, LogType type, string prefix)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(prefix + text);
            Application.LogCallback callback = Application.logCallback;
            if (callback != null) callback(text, type == LogType.Log ? "" : Environment.StackTrace, type);
        }
    }
}
