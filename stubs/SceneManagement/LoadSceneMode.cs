// Stand-in for Unity's LoadSceneMode (not Unity).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }
}
