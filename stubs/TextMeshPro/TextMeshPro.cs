// Stand-in for TextMeshPro (TMPro): a 3D text component holding its text.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        public string text;
    }
}
