// Stand-in for Unity's Collision (not Unity): no collision messages are sent.
namespace UnityEngine
{
    public class Collision
    {
    }
}
