// Stand-in for Unity's RenderPipelineAsset (not Unity).
namespace UnityEngine.Rendering
{
    public class RenderPipelineAsset : ScriptableObject
    {
    }
}
