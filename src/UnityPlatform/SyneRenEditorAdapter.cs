/*
 * Declares four parameterless getters, each returning a string wrapped in ConditionalProperty;
 * values and conditions come wholly from implementers.
 */
using Bejeweled;
using Bejeweled.Api;
using Bejeweled.Localization;
using Chronos;
using Endure;
using Endure.Assertions;
using UnityEngine;
using AutomationServer.PerformanceMetrics;

using DateTimeMillisecondTypesAdapter = UnityAdapter.UnityTimestampConversion.DateTimeMillisecondTypesAdapter;
using DateTimeTypesAdapter = UnityAdapter.UnityTimestampConversion.DateTimeTypesAdapter;
using TimestampTypesAdapter = UnityAdapter.UnityTimestampConversion.TimestampTypesAdapter;

namespace UnityPlatform
{
    /// <summary>
    /// Each getter takes no input, so an implementation must draw its value from its own state.
    /// </summary>
    public interface SyneRenEditorAdapter
    {
        ConditionalProperty<string> GetBundleVersion();
        ConditionalProperty<string> GetEmptyString();
        ConditionalProperty<string> GetBuildType();
        ConditionalProperty<string> GetEnvironmentType();
    }
}
