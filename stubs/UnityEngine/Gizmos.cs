// Stand-in of the Unity engine: Gizmos (editor drawing; draws nothing).
namespace UnityEngine
{
	public static class Gizmos
	{
		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}
	}
}
