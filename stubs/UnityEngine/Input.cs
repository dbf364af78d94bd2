// Stand-in of the Unity engine: Input (nothing pressed unless the player or a test presses a key).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly object gate = new object();
		static readonly Dictionary<KeyCode, bool> pending = new Dictionary<KeyCode, bool>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly Touch[] noTouches = new Touch[0];

		// Test and player hook: the change shows from the next frame on.
		public static void SetKey(KeyCode key, bool isDown)
		{
			lock (gate) pending[key] = isDown;
		}

		internal static void BeginFrame()
		{
			lock (gate)
			{
				down.Clear();
				foreach (KeyValuePair<KeyCode, bool> p in pending)
				{
					if (p.Value && held.Add(p.Key)) down.Add(p.Key);
					if (!p.Value) held.Remove(p.Key);
				}
				pending.Clear();
			}
		}

		internal static void Reset()
		{
			lock (gate)
			{
				pending.Clear();
				held.Clear();
				down.Clear();
			}
		}

		public static bool GetKey(KeyCode key) { lock (gate) return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { lock (gate) return down.Contains(key); }

		/// <summary>
		/// Every axis name gives 0 here, and so does GetAxisRaw, unlike Unity, which reads the axis
		/// and throws an ArgumentException for a name not set up in the input manager.
		/// </summary>
		public static float GetAxis(string axisName) { return 0f; }
		public static float GetAxisRaw(string axisName) { return 0f; }
		public static bool GetMouseButton(int button) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return noTouches; } }
		public static Touch GetTouch(int index) { return noTouches[index]; }
	}
}
