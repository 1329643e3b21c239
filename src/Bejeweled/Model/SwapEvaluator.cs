namespace Bejeweled.Model
{
	/// <summary>
	/// Tells a special swap: a hypercube swapped with any piece, or two special gems swapped together,
	/// go off at once, with no match needed.
	/// </summary>
	public class SwapEvaluator : ISwapEvaluator
	{
		private readonly IEffectFactory Effects;

		public SwapEvaluator(IEffectFactory effects)
		{
			Effects = effects;
		}

		public IAutoSwapMatch Evaluate(ModelCell swappedCell, ModelCell swapPartner)
		{
			ModelPiece a = swappedCell.Piece, b = swapPartner.Piece;
			if (a == null || b == null || !(a.IsHyperCube || b.IsHyperCube || a.IsDamageInitiator() && b.IsDamageInitiator())) {
				return null;
			}
			return new AutoSwapMatch(swappedCell, swapPartner, Effects);
		}
	}
}
