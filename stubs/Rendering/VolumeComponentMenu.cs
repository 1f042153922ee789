// Stand-in for the render pipeline's VolumeComponentMenu (not Unity): inert.
using System;

namespace UnityEngine.Rendering
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class VolumeComponentMenu : Attribute
    {
        public VolumeComponentMenu(string menu) { }
    }
}
