// Stand-in of the Unity engine: 3D colliders, holding their settings (no physics).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }
}
