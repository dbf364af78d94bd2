// Stand-in of the Unity engine: ForceMode2D.
namespace UnityEngine
{
	public enum ForceMode2D
	{
		Force = 0,
		Impulse = 1
	}
}
