// Stand-in for TextMeshPro (TMPro): a UI text component holding its text.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
    }
}
