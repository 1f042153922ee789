// Stand-in for the render pipeline's FloatParameter (not Unity).
using System;

namespace UnityEngine.Rendering
{
    [Serializable]
    public class FloatParameter : VolumeParameter<float>
    {
        public FloatParameter(float value) : base(value) { }
    }
}
