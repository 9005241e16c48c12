/*
 * Holds a block's grid position and its colour, one of nine numbered colours, or None (9) until
 * one is assigned.
 */
using UnityEngine;

public class BlockItem : MonoBehaviour
{
    public enum ColorType {
        Color_0 = 0,
        Color_1 = 1,
        Color_2 = 2,
        Color_3 = 3,
        Color_4 = 4,
        Color_5 = 5,
        Color_6 = 6,
        Color_7 = 7,
        Color_8 = 8,
        None = 9,
    }

    public int posX;
    public int posY;

    public ColorType colorType = ColorType.None;
}
