// Stand-in for the render pipeline's TextureParameter (not Unity).
using System;

namespace UnityEngine.Rendering
{
    [Serializable]
    public class TextureParameter : VolumeParameter<Texture>
    {
        public TextureParameter(Texture value) : base(value) { }
    }
}
