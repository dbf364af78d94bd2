// Stand-in of the Unity engine: Resources. No assets ship: a path gives what the player or a test put
// there through SetAsset, else nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        // Test and player hook: Load gives this asset for the path (in any case, as in Unity), until Engine.Reset.
        public static void SetAsset(string path, Object asset)
        {
            assets[path] = asset;
        }

        internal static void Reset()
        {
            assets.Clear();
        }

        public static Object Load(string path)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset : null;
        }

        // A component type gives that component of a prefab (a GameObject asset), as in Unity.
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            GameObject prefab = asset as GameObject;
            if (prefab != null && typeof(Component).IsAssignableFrom(systemTypeInstance))
                return prefab.components.Find(c => systemTypeInstance.IsInstanceOfType(c));
            return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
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
