// Stand-in of the Unity engine: Rigidbody2D, holding its settings; there is no physics, so nothing moves it.
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        public bool isKinematic;
        public float gravityScale = 1f;
        public Vector2 velocity;
        internal float mass = 1f;
        internal float angularVelocity;

        public void AddForce(Vector2 force)
        {
            AddForce(force, ForceMode2D.Force);
        }

        // A force acts for one fixed step; an impulse at once.
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (isKinematic) return;
            float k = (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime) / mass;
            velocity = velocity + force * k;
        }

        public void AddTorque(float torque)
        {
            if (isKinematic) return;
            angularVelocity += torque * Time.fixedDeltaTime / mass;
        }
    }
}
