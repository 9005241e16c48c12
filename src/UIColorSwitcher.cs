/*
 * Declares inspector arrays of tags, ColorType states and colors, with no behaviour of its own.
 */
using UnityEngine;

public class UIColorSwitcher : MonoBehaviour
{
    public enum ColorType
    {
        Normal = 0,
        Highlighted,
        Pressed,
        Disabled
    }

    public string[] tags;
    public ColorType[] colorTypes;
    public Color[] colors;
}
