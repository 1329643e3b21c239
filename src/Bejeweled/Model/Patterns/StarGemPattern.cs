using System.Collections.Generic;

namespace Bejeweled.Model.Patterns
{
	/// <summary>
	/// A star gem's lightning: the whole row and the whole column through it.
	/// </summary>
	public class StarGemPattern : IDamagePattern
	{
		public List<IDescriptorUpdate> DescriptorUpdates(ICellCollection collection, ModelCell swapCell, ModelCell cellA, ModelCell cellB)
		{
			return new List<IDescriptorUpdate>();
		}

		public List<ModelCell> FilterCells(ICellCollection collection, ModelCell swapCell, ModelCell cellA, ModelCell cellB)
		{
			List<ModelCell> cells = collection.QueryRect(false, 0, 0, true, swapCell.Y, swapCell.Y);
			cells.AddRange(collection.QueryRect(true, swapCell.X, swapCell.X, false, 0, 0).FindAll(c => c != swapCell));
			return cells;
		}
	}
}
