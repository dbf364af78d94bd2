// Stand-in of the Unity engine: Resources. No assets ship, so nothing is found.
using System;

namespace UnityEngine
{
    public class Resources
    {
        public static Object Load(string path)
        {
            return null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return null;
        }

        public static Object[] LoadAll(string path)
        {
            return new Object[0];
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.progressValue = 1f;
            op.isDoneValue = true;
            return op;
        }
    }
}
