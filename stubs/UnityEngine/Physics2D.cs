// Stand-in of the Unity engine: Physics2D (no physics: a line hits nothing).
namespace UnityEngine
{
	public static class Physics2D
	{
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			return new RaycastHit2D();
		}
	}
}
