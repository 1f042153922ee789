// Stand-in for Unity's BoxCollider (not Unity): size times scale, not turned.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 HalfSize => Vector3.Scale(size, Abs(transform.lossyScale)) / 2;
        internal override Vector3 Center => transform.position + Vector3.Scale(center, transform.lossyScale);
    }
}
