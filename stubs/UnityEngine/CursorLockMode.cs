// Stand-in for Unity's CursorLockMode (not Unity).
namespace UnityEngine
{
    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }
}
