// Stand-in for TextMesh Pro's TMP_Text (not Unity): nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text;
    }
}
