/*
 * Serializable level filter pairing a range operator, before, after or between levels, with two
 * integer level values.
 */
namespace Bejeweled
{
    using System;
    
    using UnityEngine;

    [Serializable]
    public struct LevelRange
    {
        [Serializable]
        public enum RangeOperator
        {
            BeforeLevel,
            AfterLevel,
            BetweenLevels,
        }

        [Tooltip("Select a type of level ranges to limit activation")]
        public RangeOperator range;

        public int value1;

        public int value2;
    }
}
