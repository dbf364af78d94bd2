// Stand-in of the Unity engine: collision reports. The engine has no physics and sends none itself.
namespace UnityEngine
{
    public class Collision2D
    {
        internal Transform transformValue;

        public Transform transform { get { return transformValue; } }
    }

    public class Collision
    {
    }
}
