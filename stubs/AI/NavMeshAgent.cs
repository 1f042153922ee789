// Stand-in for Unity's NavMeshAgent (not Unity): no path finding; once the nav mesh is baked it
// walks straight to its destination at speed, facing the way it walks, and stops at stoppingDistance.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3 destination;
        bool hasPath;

        public Vector3 velocity { get; private set; }
        public float remainingDistance { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            if (!NavMeshSurface.baked) return false;
            destination = target;
            hasPath = true;
            return true;
        }

        internal void Step()
        {
            velocity = Vector3.zero;
            if (!hasPath) return;
            Vector3 position = transform.position, flat = new Vector3(destination.x - position.x, 0, destination.z - position.z);
            float distance = flat.magnitude, step = System.Math.Min(speed * Time.fixedDeltaTime, distance - stoppingDistance);
            if (step > 0)
            {
                transform.position = position + flat.normalized * step;
                transform.rotation = Quaternion.Euler(0, (float)(System.Math.Atan2(flat.x, flat.z) * 180 / System.Math.PI), 0);
                velocity = flat.normalized * speed;
                distance -= step;
            }
            remainingDistance = distance;
        }
    }
}
