using System.Collections.Generic;

namespace Bejeweled.Model.Patterns
{
	/// <summary>
	/// A hypercube's strike: itself and every gem of the colour of the piece in cellA (the gem it was
	/// swapped with, or the piece that set it off).
	/// </summary>
	public class HyperCubePattern : IDamagePattern
	{
		public List<IDescriptorUpdate> DescriptorUpdates(ICellCollection collection, ModelCell swapCell, ModelCell cellA, ModelCell cellB)
		{
			return new List<IDescriptorUpdate>();
		}

		public List<ModelCell> FilterCells(ICellCollection collection, ModelCell swapCell, ModelCell cellA, ModelCell cellB)
		{
			List<ModelCell> cells = cellA == null || cellA.Piece == null || !cellA.Piece.HasColor ? new List<ModelCell>() : collection.QueryMatches(cellA.Piece);
			cells.Remove(swapCell);
			cells.Insert(0, swapCell);
			return cells;
		}
	}
}
