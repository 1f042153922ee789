/*
 * Volume component for the Glitch10 outline effect. IsActive follows only the enable flag, and
 * width, fade and an optional mask texture are exposed as clamped volume parameters.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[Serializable, VolumeComponentMenu("Limitless Glitch/Glitch10")]
public class LimitlessGlitch10 : VolumeComponent, IPostProcessComponent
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
    [Tooltip("Outline width")]
    public ClampedFloatParameter width = new ClampedFloatParameter(0.3f, 0, 0.5f);
    [Tooltip("Effect fade")]
    public ClampedFloatParameter fade = new ClampedFloatParameter(1f, 0f, 1f);

    [Space]
    [Tooltip("Mask texture")]
    public TextureParameter mask = new TextureParameter(null);
}
