/*
 * Gives a flame gem's blast as a rectangle one column and one row either side of the swap cell, so
 * a gem at (4,4) reaches x 3 to 5 and y 3 to 5, nine cells, and it makes no descriptor updates.
 */
using System.Collections.Generic;

namespace Bejeweled.Model.Patterns
{
	/// <summary>
	/// A flame gem's blast: the 3x3 cells around it.
	/// </summary>
	public class FlameGemPattern : IDamagePattern
	{
		public List<IDescriptorUpdate> DescriptorUpdates(ICellCollection collection, ModelCell swapCell, ModelCell cellA, ModelCell cellB)
		{
			return new List<IDescriptorUpdate>();
		}

		public List<ModelCell> FilterCells(ICellCollection collection, ModelCell swapCell, ModelCell cellA, ModelCell cellB)
		{
			return collection.QueryRect(true, swapCell.X - 1, swapCell.X + 1, true, swapCell.Y - 1, swapCell.Y + 1);
		}
	}
}
