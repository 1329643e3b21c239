/*
 * Links a sprite to the character index and vertex index where it sits in the text.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;


namespace TMPro
{
    public struct TMP_SpriteInfo
    {
        public int spriteIndex;
        public int characterIndex;
        public int vertexIndex;
    }
}
