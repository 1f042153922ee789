// Stand-in for Unity's YieldInstruction (not Unity).
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
