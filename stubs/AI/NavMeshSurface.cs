// Stand-in for the NavMeshSurface of Unity's navigation package (not Unity): baking marks the
// loaded scene's nav mesh as there; nothing is computed.
namespace UnityEngine.AI
{
    public class NavMeshSurface : MonoBehaviour
    {
        internal static bool baked;

        public void BuildNavMesh() => baked = true;
    }
}
