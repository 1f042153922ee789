// Stand-in for Unity's AudioSource (not Unity): plays nothing.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
    }
}
