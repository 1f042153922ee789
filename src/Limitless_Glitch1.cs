/*
 * Describes a post-processing volume effect with an on switch and a float multiplier; IsActive
 * follows the switch alone, and IsTileCompatible always returns false.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

[Serializable, VolumeComponentMenu("Limitless Glitch/Glitch1")]
public class Limitless_Glitch1 : VolumeComponent, IPostProcessComponent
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
    [Tooltip("Effect multiplier")]
    public FloatParameter bMultiplier = new FloatParameter(1f);
}
