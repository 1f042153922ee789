// Stand-in for the render pipeline's Volume (not Unity): holds a profile; nothing is drawn.
namespace UnityEngine.Rendering
{
    public class Volume : MonoBehaviour
    {
        public VolumeProfile profile;
    }
}
