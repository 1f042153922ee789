// Stand-in for Unity's Scene (not Unity): a scene of the build, by index.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }
}
