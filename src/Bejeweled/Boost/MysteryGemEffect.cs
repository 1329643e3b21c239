/*
 * A boost that, on activation, passes a list of power-up ratios to the board's mystery gem
 * command. On the first activation of an instance, that list may be replaced from a JSON string
 * read through ServerSideTunablesManager, and a flag limits this to one attempt per instance.
 * CanAct and FilterEligibleCells apply the same NoScrambleList test to piece descriptors, ignoring
 * dCrafting. CanAct uses it to decide whether any usable piece exists, and FilterEligibleCells
 * uses it to decide which cells can be picked.
 */
using System;
using System.Linq;
using Bejeweled.Content;
using Bejeweled.Model;
using Bejeweled.View;
using UnityEngine.Serialization;
using UnityEngine;
using System.Collections.Generic;

namespace Bejeweled.Boost
{
	public class MysteryGemEffect : BoostEffect
	{
        public List<PowerUpRatio> PowerUpList;
        public GameObject Prefab;

        /// <summary>
        /// Set once the server override has been tried, whether or not a value was found, so later
        /// activations reuse PowerUpList as it then stands.
        /// </summary>
        private bool _serverSideTunablesInitialized;
		

		public override int ActiveCellsRequired()
		{
			return 1;
		}

		public override void InvokeActive(ViewBoard board, ViewCell[] cells)
		{
            if (!_serverSideTunablesInitialized)
            {
                InitializeServerTunables();
                _serverSideTunablesInitialized = true;
            }

            board.BoardMysteryGemCommand(PowerUpList);
		}

        #region Server Side Tunables
        void InitializeServerTunables()
        {
            // A null result leaves the serialized PowerUpList untouched; only a present value
            // replaces it.
            string json = ServerSideTunablesManager.Instance.GetStringProperty("MysteryGemPowerUpList", null);

            if (json != null)
            {
                var jsonDict = (Dictionary<string, object>)Endure.Json.Deserialize(json);

                // Clearing first makes the JSON object replace the inspector list entirely instead
                // of adding to it.
                PowerUpList.Clear();

                var enumerator = jsonDict.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Each key must be a BoostEnum member name, because Enum.Parse throws for any
                    // other string. Each value must arrive boxed as a long for the cast to work; a
                    // value of 3, for example, becomes a ratio of 3.0f.
                    BoostEnum type = (BoostEnum)Enum.Parse(typeof(BoostEnum), enumerator.Current.Key);
                    float prob = Convert.ToSingle((long)enumerator.Current.Value);

                    var powerUp = new PowerUpRatio(type, prob);
                    PowerUpList.Add(powerUp);
                }
            }
        }
        #endregion

        public override bool CanAct(ViewBoard board, ViewCell[] cells)
        {
            // hasPieces is reset for every cell. The loop stops at the first on-screen, unfrozen
            // piece that has no NoScrambleList descriptor other than dCrafting. If the board has
            // no cells, the loop never runs and hasPieces stays true.
            bool hasPieces = true;
            var boardCells = board.Model.Cells;
            var numCells = boardCells.Count;
            for (var i = 0; i < numCells; i++)
            {
                hasPieces = true;
                var modelCell = boardCells[i];
                if (modelCell.Piece != null && modelCell.OffScreen == false)
                {
                    var behaviors = modelCell.Piece.BehaviorDescriptors;

                    foreach (Descriptor desc in behaviors)
                    {
                        if (desc != Descriptors.dCrafting && board.NoScrambleList.Contains(desc))
                        {
                            hasPieces = false;
                            break;
                        }
                    }

                    if (modelCell.IsFrozen)
                    {
                        hasPieces = false;
                    }
                }
                else
                {
                    hasPieces = false;
                }

                if (hasPieces)
                {
                    break;
                }
            }

            return base.CanAct(board, cells) && hasPieces;
        }

		public override IEnumerable<ModelCell> FilterEligibleCells(IEnumerable<ModelCell> boardCells)
		{
			var cells = new List<ModelCell>();
			foreach (var boardCell in boardCells)
			{
				if (boardCell.IsSpawner)
					continue;

                if (boardCell.Fixture != null && boardCell.Fixture.HasDescriptor(Descriptors.dAccordion))
                    continue;

                if (boardCell.Fixture != null && boardCell.Fixture.HasDescriptor(Descriptors.dFreezesGems))
                    continue;

                // Here hasPieces marks a piece that must not be scrambled, the reverse of its
                // meaning in CanAct; such cells are skipped.
                bool hasPieces = false;
                if (boardCell.Piece != null)
                {
                    var behaviors = boardCell.Piece.BehaviorDescriptors;

                    foreach (Descriptor desc in behaviors)
                    {
                        if (desc != Descriptors.dCrafting && ViewBoard.Instance.NoScrambleList.Contains(desc))
                        {
                            hasPieces = true;
                            break;
                        }
                    }
                }

                if (hasPieces)
                {
                    continue;
                }

				cells.Add(boardCell);
			}

			return cells;
		}


	}
}
