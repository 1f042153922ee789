// Stand-in for URP's UniversalRenderPipelineAsset (not Unity).
namespace UnityEngine.Rendering.Universal
{
    public class UniversalRenderPipelineAsset : RenderPipelineAsset
    {
    }
}
