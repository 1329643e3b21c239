/*
 * Holds per-level tuning records as a persisted list that can be saved over the network. Each
 * record carries a level range, luck gain, extra-step values, palette overrides and flags. On a
 * save conflict the server copy wins, then the local copy, then the last successful save. ToString
 * dumps every record and its list entries as readable text.
 */
using Endure;
using System;
using System.Collections.Generic;
using System.Text;

namespace Bejeweled
{
    public class DDADraperData : Bejeweled.Persistence.Persistable<DDADraperData>
    {
        /// <summary>
        /// Marked Serializable so the record can be stored inside the persisted LevelData list.
        /// </summary>
        [Serializable]
        public class DDADraperLevelData
        {
            public int LevelMin;
            public int LevelMax;
            public float LuckGain;
            public bool IsEnabled;
            public bool IsAdditionalStepsAutoCalculated;
            public string SpawnPaletteSequenceOverride;
            public List<int> AdditionalSteps;
            public List<String> SpawnPaletteOverride;

            public DDADraperLevelData()
            {
                this.AdditionalSteps = new List<int>();
                this.SpawnPaletteOverride = new List<string>();
                // The lists must exist before this call, because ResetLevelToDefault clears them
                // rather than creating them.
                this.ResetLevelToDefault();
            }
            /// <summary>
            /// Copies by way of the full constructor, so the new record gets its own lists; a null
            /// argument throws when its fields are read.
            /// </summary>
            public DDADraperLevelData(DDADraperLevelData data) : this(data.LevelMin, data.LevelMax, data.AdditionalSteps, data.SpawnPaletteOverride, data.LuckGain, data.IsEnabled, data.IsAdditionalStepsAutoCalculated, data.SpawnPaletteSequenceOverride)
            {
            }
            public DDADraperLevelData(int LevelMin, int LevelMax, List<int> AdditionalSteps, List<String> SpawnPaletteOverride, float LuckGain, bool IsEnable, bool IsAdditionalStepsAutoCalculated, string SpawnPaletteSequenceOverride)
            {
                this.LevelMin = LevelMin;
                this.LevelMax = LevelMax;
                // Both lists are copied, so later changes to the caller's lists do not reach this
                // record; null lists throw ArgumentNullException.
                this.AdditionalSteps = new List<int>(AdditionalSteps);
                this.SpawnPaletteOverride = new List<string>(SpawnPaletteOverride);
                this.LuckGain = LuckGain;
                this.IsEnabled = IsEnable;
                this.IsAdditionalStepsAutoCalculated = IsAdditionalStepsAutoCalculated;
                this.SpawnPaletteSequenceOverride = SpawnPaletteSequenceOverride;
            }

            public void ResetLevelToDefault()
            {
                this.LevelMin = 0;
                this.LevelMax = 0;
                this.AdditionalSteps.Clear();
                this.SpawnPaletteOverride.Clear();
                this.LuckGain = 0f;
                this.IsEnabled = false;
                this.IsAdditionalStepsAutoCalculated = true;
                this.SpawnPaletteSequenceOverride = string.Empty;
            }

            /// <summary>
            /// Writes into destination rather than this instance, giving destination new list
            /// copies so that it shares no list with source.
            /// </summary>
            public void CopyLevel(DDADraperLevelData destination, DDADraperLevelData source)
            {
                destination.LevelMin = source.LevelMin;
                destination.LevelMax = source.LevelMax;
                destination.AdditionalSteps = null;
                destination.AdditionalSteps = new List<int>(source.AdditionalSteps);
                destination.SpawnPaletteOverride = null;
                destination.SpawnPaletteOverride = new List<string>(source.SpawnPaletteOverride);
                destination.LuckGain = source.LuckGain;
                destination.IsEnabled = source.IsEnabled;
                destination.IsAdditionalStepsAutoCalculated = source.IsAdditionalStepsAutoCalculated;
                destination.SpawnPaletteSequenceOverride = source.SpawnPaletteSequenceOverride;
            }
        }

        /// <summary>
        /// Per-level records, in the order they were added; Reset empties it.
        /// </summary>
        public List<DDADraperLevelData> LevelData = new List<DDADraperLevelData>();


        #region Persistable
		public override Bejeweled.Persistence.NetworkSavePolicy GetNetworkSavePolicy()
		{
			return Bejeweled.Persistence.NetworkSavePolicy.Independent;
		}

		public override Persistor<DDADraperData>.ResolveCallback GetResolveCallback()
		{
			return new Persistor<DDADraperData>.ResolveCallback(ResolveCallback);
		}

		/// <summary>
		/// server wins over local
		/// </summary>
		public DDADraperData ResolveCallback(DDADraperData lastSuccessfulSave, DDADraperData local, DDADraperData server)
		{
			// Always returns a new object; when all three inputs are null, the result is empty,
			// with no level records.
			DDADraperData resolved = new DDADraperData();
			if (server != null)
			{
				Copy(resolved, server);
			}
			else if (local != null)
			{
				Copy(resolved, local);
			}
			else if (lastSuccessfulSave != null)
			{
				Copy(resolved, lastSuccessfulSave);
			}
			return resolved;
		}

		private static void Copy(DDADraperData destination, DDADraperData source)
		{
            destination.LevelData = null;
            // Only the list is new: the level records inside it are the same objects as in source,
            // so editing a record changes both.
            destination.LevelData = new List<DDADraperLevelData>(source.LevelData);
		}
		#endregion

        public void Reset()
        {
            this.LevelData.Clear();
        }
		
		public override string ToString()
		{
            // For one record at index 0 with two additional steps, the output is the header, one
            // block of level fields for LevelData[0], then AdditionalSteps[0] and
            // AdditionalSteps[1] lines.
            StringBuilder builder = new StringBuilder("[DDAPersistedData]\n");
            for (int i = 0; i < LevelData.Count; ++i)
            {
                builder.AppendFormat("\tLevelData[{0}]: levelMin: {1}\n\tlevelMax: {2}\n\tluckGain: {3}\n\tenable: {4}\n\tisAdditionalStepsAutoCalculated: {5}\n\tspawnPaletteSequenceOverride: {6}\n",
                    i, LevelData[i].LevelMin, LevelData[i].LevelMax, LevelData[i].LuckGain, LevelData[i].IsEnabled, LevelData[i].IsAdditionalStepsAutoCalculated, LevelData[i].SpawnPaletteSequenceOverride);
                // Each list entry gets its own line, indexed within its record, after that
                // record's fields.
                for (int j = 0; j < LevelData[i].AdditionalSteps.Count; ++j)
                {
                    builder.AppendFormat("\tAdditionalSteps[{0}]: {1}\n", j, LevelData[i].AdditionalSteps[j]);
                }
                for (int j = 0; j < LevelData[i].SpawnPaletteOverride.Count; ++j)
                {
                    builder.AppendFormat("\tSpawnPaletteOverride[{0}]: {1}\n", j, LevelData[i].SpawnPaletteOverride[j]);
                }
            }
			return builder.ToString();
		}
    }
}
