// Stand-in for Unity's Gradient (not Unity): colour and alpha keys blended linearly.
using System;

namespace UnityEngine
{
    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };

        /// <summary>
        /// Keeps the given arrays themselves, so later edits to them show here; Unity copies the
        /// keys.
        /// </summary>
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            Color c = colorKeys[0].color;
            for (int i = 1; i < colorKeys.Length; i++)
                if (time > colorKeys[i - 1].time)
                    c = Color.Lerp(colorKeys[i - 1].color, colorKeys[i].color, (time - colorKeys[i - 1].time) / (colorKeys[i].time - colorKeys[i - 1].time));
            float a = alphaKeys[0].alpha;
            for (int i = 1; i < alphaKeys.Length; i++)
                if (time > alphaKeys[i - 1].time)
                    a = Mathf.Lerp(alphaKeys[i - 1].alpha, alphaKeys[i].alpha, (time - alphaKeys[i - 1].time) / (alphaKeys[i].time - alphaKeys[i - 1].time));
            return new Color(c.r, c.g, c.b, a);
        }
    }
}
