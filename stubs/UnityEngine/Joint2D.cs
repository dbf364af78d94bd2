// Stand-in of the Unity engine: 2D joints, holding their settings (no physics).
namespace UnityEngine
{
    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public sealed class DistanceJoint2D : Joint2D
    {
        public float distance = 1f;
    }
}
