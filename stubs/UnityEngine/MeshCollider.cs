// Stand-in for Unity's MeshCollider (not Unity): a blank unit-cube mesh times scale.
namespace UnityEngine
{
    public class MeshCollider : Collider
    {
        internal override Vector3 HalfSize => Abs(transform.lossyScale) / 2;
    }
}
