// Stand-in for the render pipeline's VolumeParameter (not Unity): a value of an effect.
using System;

namespace UnityEngine.Rendering
{
    [Serializable]
    public class VolumeParameter<T>
    {
        [SerializeField] protected T m_Value;
        public VolumeParameter(T value)
        {
            m_Value = value;
        }

        public virtual T value { get { return m_Value; } set { m_Value = value; } }

        public override string ToString() => m_Value?.ToString() ?? "null";
    }
}
