// Stand-in for Unity's UnityAction (not Unity).
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
