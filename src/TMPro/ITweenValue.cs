/*
 * Tween target contract: TweenValue applies a progress fraction, and duration, time-scale choice
 * and ValidTarget describe the run.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;


namespace TMPro
{
    internal interface ITweenValue
    {
        void TweenValue(float floatPercentage);

        bool ignoreTimeScale { get; }

        float duration { get; }

        bool ValidTarget();
    }
}
