/*
 * A boost that places a fixture taken from PrefabToSpawn onto the selected cell.
 * FilterEligibleCells keeps only cells that are not spawners, carry no fixture and are neither
 * Moveable nor Destructable. InvokeActive places the fixture on the selected cells and then issues
 * one BoardDeleteOneCommand per cell.
 */
using Bejeweled.Model;
using Bejeweled.View;
using Bejeweled.Content;
using System.Collections.Generic;
using UnityEngine.Serialization;
using UnityEngine;
using Bejeweled.Boost;


namespace Bejeweled.Boost
{
	public class PlaceButtercupFixtureEffect : BoostEffect
	{
		//Use this when instantiating the prefab / fixture 
        public GameObject PrefabToSpawn;

		public override int ActiveCellsRequired()
		{
			return 1;
		}
			
		public override void InvokeActive(ViewBoard board, ViewCell[] cells)
		{
            ISpawnableFixture fixture = PrefabToSpawn.GetComponent<ViewFixture>();
            // If the prefab has no ViewFixture component, the activation does nothing at all.
            if (fixture != null)
			{
                board.PlaceFixturesCommand(cells,fixture);
				foreach (var cell in cells)
				{
					board.BoardDeleteOneCommand(cell);
				}
			}
		}

		public override IEnumerable<ModelCell> FilterEligibleCells(IEnumerable<ModelCell> boardCells)
		{
			var cells = new List<ModelCell>();
			foreach (var boardCell in boardCells)
			{
                if (boardCell.IsSpawner) 
					continue;

                if (boardCell.Fixture != null)
                    continue;
				if (boardCell.Moveable)
					continue;
				if (boardCell.Destructable)
					continue;
				cells.Add(boardCell);
			}

			return cells;
		}

	}
}
