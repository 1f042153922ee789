/*
 * Volume component for the Glitch11 effect. IsActive follows only the enable flag, and the effect
 * amount, floating-line count and line speed are exposed as clamped parameters next to an optional
 * mask texture.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[Serializable, VolumeComponentMenu("Limitless Glitch/Glitch11")]
public class LimitlessGlitch11 : VolumeComponent, IPostProcessComponent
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
    [Tooltip("Effect amount")]
    public ClampedFloatParameter amount = new ClampedFloatParameter(0.0021f, 0, 0.02f);
    [Tooltip("Floating Lines Amount")]
    public ClampedFloatParameter linesAmount = new ClampedFloatParameter(1f, 0, 10f);
    [Tooltip("Lines speed")]
    public ClampedFloatParameter speed = new ClampedFloatParameter(1f, 0, 10f);

    /// <summary>
    /// Space only adds inspector spacing before the mask field.
    /// </summary>
    [Space]
    [Tooltip("Mask texture")]
    public TextureParameter mask = new TextureParameter(null);
}
