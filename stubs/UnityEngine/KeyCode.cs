// Stand-in of the Unity engine: KeyCode (the keys the game reads, with Unity's values).
namespace UnityEngine
{
	public enum KeyCode
	{
		Return = 13,
		Escape = 27,
		J = 106,
		K = 107,
		S = 115,
		W = 119,
		Y = 121,
		KeypadEnter = 271,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		JoystickButton0 = 330,
		JoystickButton1 = 331,
		JoystickButton3 = 333,
		JoystickButton10 = 340
	}
}
