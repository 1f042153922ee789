// Stand-in for Unity's GraphicsSettings (not Unity): the active pipeline asset.
namespace UnityEngine.Rendering
{
    public static class GraphicsSettings
    {
        public static RenderPipelineAsset renderPipelineAsset { get; set; }
    }
}
