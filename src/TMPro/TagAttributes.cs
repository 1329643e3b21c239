/*
 * Holds a parsed tag's start index, length and hash code. TagType values are 0, 1, 2 and 4, each a
 * distinct bit, and TagUnits names the units of a tag value.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace TMPro
{
    public struct TagAttribute
    {
        public int startIndex;
        public int length;
        public int hashCode;
    }

    public enum TagType { None = 0, NumericalValue = 1, StringValue = 2, ColorValue = 4 }
    public enum TagUnits { Pixels = 0, FontUnits = 1, Percentage = 2 }
}
