/*
 * Mask modes, off, hard or soft with fixed values 0 to 2, and whether mask offsets are given as
 * percentages or pixels.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;


namespace TMPro
{
    public enum MaskingTypes { MaskOff = 0, MaskHard = 1, MaskSoft = 2 }
    public enum MaskingOffsetMode { Percentage, Pixel }

}
