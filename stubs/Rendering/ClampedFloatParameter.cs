// Stand-in for the render pipeline's ClampedFloatParameter (not Unity): a float kept in min..max.
using System;

namespace UnityEngine.Rendering
{
    [Serializable]
    public class ClampedFloatParameter : FloatParameter
    {
        public float min, max;

        public ClampedFloatParameter(float value, float min, float max) : base(value)
        {
            this.min = min;
            this.max = max;
        }

        public override float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, min, max); } }
    }
}
