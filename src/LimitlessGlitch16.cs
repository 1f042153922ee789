/*
 * Volume component for the Glitch16 effect. IsActive depends on enable alone, and stop, fade,
 * amount, random activation speed and random activation amount are exposed as clamped parameters
 * with an optional mask texture.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

    [Serializable, VolumeComponentMenu("Limitless Glitch/Glitch16")]
        public class LimitlessGlitch16: VolumeComponent, IPostProcessComponent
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
            public ClampedFloatParameter fade = new ClampedFloatParameter(1f, 0f, 1f);
            [Tooltip("Effect amount")]
            public ClampedFloatParameter amount = new ClampedFloatParameter(21, 0, 30);

            /// <summary>
            /// speed, from 0 to 5, sets how fast the random activation described below happens.
            /// </summary>
            [Tooltip("Random activation speed")]
            public ClampedFloatParameter speed = new ClampedFloatParameter(0.2f, 0, 5);

            /// <summary>
            /// The 0.75 default lies between the never and endless extremes.
            /// </summary>
            [Tooltip("Random effect activation for short period of time. 0  = never activate effect, 1 = endless effect")]
            public ClampedFloatParameter randomActivateAmount = new ClampedFloatParameter(0.75f, 0, 1);

            [Space]
            [Tooltip("Mask texture")]
            public TextureParameter mask = new TextureParameter(null);

        }
