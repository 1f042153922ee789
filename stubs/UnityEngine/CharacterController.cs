// Stand-in for Unity's CharacterController (not Unity): moves, and a fall stops on the top of a
// solid collider below its middle.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;

        internal override Vector3 HalfSize => new Vector3(radius, height / 2, radius);

        /// <summary>
        /// Move returns nothing and stops only downward moves here, whereas Unity's Move returns
        /// CollisionFlags and blocks movement in every direction.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 to = transform.position + motion;
            if (motion.y < 0)
            {
                float bottom = to.y - height / 2;
                foreach (Collider c in Physics.Colliders())
                {
                    if (c.isTrigger || c.transform.root == transform.root) continue;
                    Vector3 min = c.Min, max = c.Max;
                    bool under = to.x + radius >= min.x && to.x - radius <= max.x && to.z + radius >= min.z && to.z - radius <= max.z;
                    if (under && max.y <= transform.position.y && max.y >= bottom)
                    {
                        bottom = max.y;
                    }
                }
                to.y = bottom + height / 2;
            }
            transform.position = to;
        }
    }
}
