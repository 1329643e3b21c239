using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.Model.GameElementParameters;

namespace Bejeweled.View
{
	/// <summary>
	/// A piece falling along its route of cells, maybe spawned above the board first.
	/// </summary>
	public class FallAction : ViewAction, IFallAction
	{
		public ModelPiece FallerModel { get; private set; }
		public ModelCell SpawnCell { get; private set; }
		public int SpawnOffset { get; private set; }
		public float Delay { get; private set; }
		public readonly List<ModelCell> Route = new List<ModelCell>();

		public FallAction(ViewBoard board, IBoardEvent fence, FallParameters parameters) : base(board, fence)
		{
			FallerModel = parameters.Piece;
		}

		public void SpawnAt(ModelCell cell, int offset)
		{
			SpawnCell = cell;
			SpawnOffset = offset;
		}

		public void RouteTo(ModelCell cell)
		{
			Route.Add(cell);
		}

		public void DelayBy(float delay)
		{
			Delay += delay;
		}
	}
}
