// Stand-in of the Unity engine: Touch.
namespace UnityEngine
{
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}
}
