// Stand-in of the Unity engine: RaycastHit2D (true when something was hit).
namespace UnityEngine
{
	public struct RaycastHit2D
	{
		public Transform transform;

		public static implicit operator bool(RaycastHit2D hit) { return hit.transform != null; }
	}
}
