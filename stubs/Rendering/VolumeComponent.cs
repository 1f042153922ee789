// Stand-in for the render pipeline's VolumeComponent (not Unity): an effect's settings; nothing is drawn.
namespace UnityEngine.Rendering
{
    public class VolumeComponent : ScriptableObject
    {
        public bool active = true;
    }
}
