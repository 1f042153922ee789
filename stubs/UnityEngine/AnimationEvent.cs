// Stand-in for Unity's AnimationEvent (not Unity): a message sent at a time of its clip.
using System;

namespace UnityEngine
{
    [Serializable]
    public class AnimationEvent
    {
        public string functionName;
        public float time;
    }
}
