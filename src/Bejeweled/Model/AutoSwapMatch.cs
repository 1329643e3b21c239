using System.Collections.Generic;

namespace Bejeweled.Model
{
	/// <summary>
	/// A special swap: each of the two pieces detonates with its pattern, a hypercube taking the
	/// colour of the piece it was swapped with; two hypercubes together reach the whole board. Each special
	/// piece shows its kind's detonation effect (from the board's effect factory, when it has one).
	/// </summary>
	public class AutoSwapMatch : IAutoSwapMatch
	{
		private readonly ModelCell A, B;
		private readonly ModelPiece PieceA, PieceB;
		private readonly IEffectFactory Effects;

		public AutoSwapMatch(ModelCell cellA, ModelCell cellB, IEffectFactory effects)
		{
			Effects = effects;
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
		public List<IEffectPrefab> EffectsSwappedPiece() { return Effect(PieceA); }
		public List<IEffectPrefab> EffectsPartnerPiece() { return Effect(PieceB); }
		public List<IEffectPrefab> EffectsCellA() { return new List<IEffectPrefab>(); }
		public List<IEffectPrefab> EffectsCellB() { return new List<IEffectPrefab>(); }
		public List<IEffectPrefab> EffectsSwapMiddle() { return new List<IEffectPrefab>(); }

		private List<IEffectPrefab> Effect(ModelPiece piece)
		{
			IEffectPrefab effect = Effects == null || !piece.IsDamageInitiator() ? null : piece.IsHyperCube ? Effects.GetHyperCubeEffectPrefab()
				: piece.HasDescriptor(Descriptors.dStarGem) ? Effects.GetStarGemEffectPrefab() : Effects.GetFlameGemEffectPrefab();
			var effects = new List<IEffectPrefab>();
			if (effect != null) {
				effects.Add(effect);
			}
			return effects;
		}

		public int ScoreValue(int affectedCellCount)
		{
			return affectedCellCount * MatchScorer.PointsPerDetonatedCell;
		}
	}
}
