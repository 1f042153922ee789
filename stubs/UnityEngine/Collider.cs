// Stand-in for Unity's Collider (not Unity): an axis-aligned box.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool isTrigger;

        /// <summary>
        /// Setting enabled calls nothing here, whereas in Unity a disabled collider leaves the
        /// physics scene.
        /// </summary>
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        internal abstract Vector3 HalfSize { get; }
        internal virtual Vector3 Center => transform.position;
        internal Vector3 Min => Center - HalfSize;
        internal Vector3 Max => Center + HalfSize;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
            return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
        }

        internal static Vector3 Abs(Vector3 v) => new Vector3(System.Math.Abs(v.x), System.Math.Abs(v.y), System.Math.Abs(v.z));
    }
}
