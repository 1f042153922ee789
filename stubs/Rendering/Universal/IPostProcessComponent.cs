// Stand-in for URP's IPostProcessComponent (not Unity).
namespace UnityEngine.Rendering.Universal
{
    public interface IPostProcessComponent
    {
        bool IsActive();
        bool IsTileCompatible();
    }
}
