// Stand-in for Unity's RectTransform (not Unity): the Transform of a UI object.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
