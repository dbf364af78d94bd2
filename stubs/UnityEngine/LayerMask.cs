// Stand-in of the Unity engine: LayerMask (only the built-in layers exist).
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public int value;

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			return Array.IndexOf(builtIn, layerName);
		}

		public static implicit operator LayerMask(int mask) { LayerMask m; m.value = mask; return m; }
	}
}
