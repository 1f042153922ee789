// Stand-in for Unity's Gizmos (not Unity): draws nothing.
namespace UnityEngine
{
    /// <summary>
    /// Every draw call here has an empty body; Unity draws them in the Scene view.
    /// </summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
    }
}
