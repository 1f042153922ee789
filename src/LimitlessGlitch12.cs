/*
 * Volume component for the Glitch12 cell effect. IsActive depends on enable alone, while stop,
 * fade, amount, random activation and cell size are exposed as clamped parameters with an optional
 * mask texture.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[Serializable, VolumeComponentMenu("Limitless Glitch/Glitch12")]
public class LimitlessGlitch12 : VolumeComponent, IPostProcessComponent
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
    [Tooltip("Effect fade")]
    public ClampedFloatParameter fade = new ClampedFloatParameter(1f, 0, 1f);
    [Tooltip("Effect amount")]
    public ClampedFloatParameter amount = new ClampedFloatParameter(1f, 0, 1.5f);

    /// <summary>
    /// The 0.9 default sits between the two extremes the tooltip names, close to endless.
    /// </summary>
    [Tooltip("Random effect activation for short period of time. 0  = never activate effect, 1 = endless effect")]
    public ClampedFloatParameter randomActivateAmount = new ClampedFloatParameter(0.9f, 0, 1);

    [Tooltip("Cell size")]
    public ClampedFloatParameter size = new ClampedFloatParameter(16, 0, 24);

    [Space]
    [Tooltip("Mask texture")]
    public TextureParameter mask = new TextureParameter(null);
}
