// Stand-in of the Unity engine: Event (the GUI event; none outside OnGUI).
namespace UnityEngine
{
	public class Event
	{
		public static Event current;

		public EventType type;
		public KeyCode keyCode;

		public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
	}
}
