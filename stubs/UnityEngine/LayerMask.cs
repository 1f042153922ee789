// Stand-in for Unity's LayerMask (not Unity): Unity's built-in layers and the project's Player = 3.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        [SerializeField] int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int mask) => new LayerMask { m_Mask = mask };

        /// <summary>
        /// Names come only from this fixed switch, not from the project's layer settings as in
        /// Unity.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "TransparentFX": return 1;
                case "Ignore Raycast": return 2;
                case "Player": return 3;
                case "Water": return 4;
                case "UI": return 5;
                default: return -1;
            }
        }

        public override string ToString() => m_Mask.ToString();
    }
}
