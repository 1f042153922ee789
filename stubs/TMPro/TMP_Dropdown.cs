// Stand-in for TextMesh Pro's TMP_Dropdown (not Unity): options, the chosen value, a caption that
// follows it, and onValueChanged when it changes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace TMPro
{
    public class TMP_Dropdown : MonoBehaviour
    {
        [Serializable]
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        public TMP_Text captionText;
        /// <summary>
        /// Listeners here receive no argument, whereas TextMesh Pro's onValueChanged passes the new
        /// index.
        /// </summary>
        public UnityEvent onValueChanged = new UnityEvent();
        [SerializeField] int m_Value;

        public int value
        {
            get { return m_Value; }
            set
            {
                int clamped = Mathf.Clamp(value, 0, Math.Max(0, options.Count - 1));
                if (clamped == m_Value) return;
                m_Value = clamped;
                RefreshShownValue();
                onValueChanged.Invoke();
            }
        }

        void RefreshShownValue()
        {
            if (captionText) captionText.text = options.Count > 0 ? options[m_Value].text : "";
        }

        public void ClearOptions()
        {
            options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }

        public void AddOptions(List<string> options)
        {
            foreach (string option in options) this.options.Add(new OptionData { text = option });
            RefreshShownValue();
        }
    }
}
