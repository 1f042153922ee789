// Stand-in for Unity's RuntimeAnimatorController (not Unity): its clips, one a state of that name.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }
}
