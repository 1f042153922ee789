// Stand-in for Unity's Rigidbody (not Unity): holds its values and does not move.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1;
        public Vector3 velocity;

        public void AddForce(Vector3 force) => velocity = velocity + force / mass * Time.fixedDeltaTime;
    }
}
