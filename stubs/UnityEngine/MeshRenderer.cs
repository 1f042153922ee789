// Stand-in for Unity's MeshRenderer (not Unity): nothing is drawn.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
