/*
 * Marks a text element as either a character or a sprite.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;


namespace TMPro
{
    public enum TMP_TextElementType
    {
        Character,
        Sprite
    }
}
