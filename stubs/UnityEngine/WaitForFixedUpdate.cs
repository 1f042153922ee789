// Stand-in for Unity's WaitForFixedUpdate (not Unity): resumes after the next physics step.
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
