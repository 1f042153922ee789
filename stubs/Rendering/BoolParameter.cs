// Stand-in for the render pipeline's BoolParameter (not Unity).
using System;

namespace UnityEngine.Rendering
{
    [Serializable]
    public class BoolParameter : VolumeParameter<bool>
    {
        public BoolParameter(bool value) : base(value) { }
    }
}
