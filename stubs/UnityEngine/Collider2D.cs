// Stand-in of the Unity engine: 2D colliders, holding their settings (no physics).
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Bounds bounds
        {
            get { return new Bounds(transform.position, new Vector3(0, 0, 0)); }
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }
}
