/*
 * Records one page of laid-out text: the range of character indices it covers and its vertical
 * metrics.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;


namespace TMPro
{
    public struct TMP_PageInfo
    {
        public int firstCharacterIndex;  /// Index of the first character of the page.
        public int lastCharacterIndex;   /// Index of the last character in the page.
        public float ascender;           /// Maximum ascender value in the given page.
        public float baseLine;           /// Baseline of the page.
        public float descender;          /// Minimum descender value in the given page.
    }
}
