/*
 * Declares a Limitless Glitch volume component that holds a texture and a 0 to 1 fade. It reports
 * itself active only while enable is set, and never tile compatible.
 */
using System;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

    [Serializable, VolumeComponentMenu("Limitless Glitch/Custom Texture")]
    public class CustomTexV : VolumeComponent, IPostProcessComponent
    {
        public bool IsActive()
        {
            return enable.value;
        }
        public bool IsTileCompatible()
        {
            return false;
        }
        public BoolParameter enable = new BoolParameter(false);
        public TextureParameter texture = new TextureParameter(null);
        public ClampedFloatParameter fade = new ClampedFloatParameter(1f, 0f, 1f);
    }
