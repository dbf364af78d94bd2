// Stand-in of the Unity engine: EventType.
namespace UnityEngine
{
	public enum EventType
	{
		KeyDown = 4,
		KeyUp = 5
	}
}
