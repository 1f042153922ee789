// Stand-in for Unity's QueryTriggerInteraction (not Unity).
namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal,
        Ignore,
        Collide
    }
}
