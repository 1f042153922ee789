/*
 * Volume component for the Glitch18 effect. IsActive depends on enable alone, and stop, offset,
 * fade, random activation speed and amount are exposed as clamped parameters with an optional mask
 * texture.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[Serializable, VolumeComponentMenu("Limitless Glitch/Glitch18")]
public class LimitlessGlitch18 : VolumeComponent, IPostProcessComponent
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

    /// <summary>
    /// stop is separate from enable, so IsActive still returns true while stop is set.
    /// </summary>
    [Tooltip("Stops effect without disabling it. Use it in your effect manipulation script")]
    public BoolParameter stop = new BoolParameter(false);
    /// <summary>
    /// offset has no tooltip and defaults to its maximum of 1.
    /// </summary>
    public ClampedFloatParameter offset = new ClampedFloatParameter(1f, 0, 1f);

    [Tooltip("Effect Fade")]
    public ClampedFloatParameter fade = new ClampedFloatParameter(1f, 0f, 1f);

    [Tooltip("Random effect activation speed")]
    public ClampedFloatParameter speed = new ClampedFloatParameter(48, 0, 100);
    [Tooltip("Random effect activation for short period of time. 0  = never activate effect, 1 = endless effect")]
    public ClampedFloatParameter randomActivateAmount = new ClampedFloatParameter(0.7f, 0, 1);

    [Space]
    [Tooltip("Mask texture")]
    public TextureParameter mask = new TextureParameter(null);
}
