// Stand-in of the Unity engine: TouchPhase.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Stationary,
		Ended
	}
}
