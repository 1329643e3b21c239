using System.Collections.Generic;

namespace Bejeweled.Model
{
	/// <summary>
	/// A special swap: each of the two pieces detonates with its pattern, a hypercube taking the
	/// colour of the piece it was swapped with; two hypercubes together reach the whole board.
	/// </summary>
	public class AutoSwapMatch : IAutoSwapMatch
	{
		private readonly ModelCell A, B;
		private readonly ModelPiece PieceA, PieceB;

		public AutoSwapMatch(ModelCell cellA, ModelCell cellB)
		{
			A = cellA;
			B = cellB;
			PieceA = cellA.Piece;
			PieceB = cellB.Piece;
		}

		public ModelPiece SwappedPiece() { return PieceA; }
		public ModelPiece PartnerPiece() { return PieceB; }
		public ModelCell CellA() { return A; }
		public ModelCell CellB() { return B; }
		public ModelCell Keystone() { return B; }
		public bool DealFixtureDamage() { return true; }
		public bool ShouldSwapBeforeDetonate() { return true; }

		public List<ModelCell> FilterCells(ICellCollection collection)
		{
			if (PieceA.IsHyperCube && PieceB.IsHyperCube) {
				return new List<ModelCell>(collection.ActiveCells());
			}
			List<ModelCell> cells = A.GetDamageReceivers(collection, PieceA, PieceB);
			cells.AddRange(B.GetDamageReceivers(collection, PieceB, PieceA).FindAll(c => !cells.Contains(c)));
			return cells;
		}

		public List<IDescriptorUpdate> DescriptorUpdates(ICellCollection collection) { return new List<IDescriptorUpdate>(); }
		public List<IEffectPrefab> EffectsSwappedPiece() { return new List<IEffectPrefab>(); }
		public List<IEffectPrefab> EffectsPartnerPiece() { return new List<IEffectPrefab>(); }
		public List<IEffectPrefab> EffectsCellA() { return new List<IEffectPrefab>(); }
		public List<IEffectPrefab> EffectsCellB() { return new List<IEffectPrefab>(); }
		public List<IEffectPrefab> EffectsSwapMiddle() { return new List<IEffectPrefab>(); }

		public int ScoreValue(int affectedCellCount)
		{
			return affectedCellCount * MatchScorer.PointsPerDetonatedCell;
		}
	}
}
