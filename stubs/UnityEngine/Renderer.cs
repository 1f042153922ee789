// Stand-in for Unity's Renderer (not Unity): nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }
}
