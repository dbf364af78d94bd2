// Stand-in of the Unity engine: RaycastHit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Transform transform;
	}
}
