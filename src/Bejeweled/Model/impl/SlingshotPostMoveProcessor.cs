namespace Bejeweled.Model.impl
{
	/// <summary>
	/// A slingshot fixture fires once the pieces have dropped after each move.
	/// </summary>
	public class SlingshotPostMoveProcessor : IPostMoveProcessor
	{
		private ModelFixture Fixture;

		public SlingshotPostMoveProcessor(IModelBoard board, ModelFixture fixture)
		{
			Fixture = fixture;
		}

		public void Detach()
		{
			Fixture = null;
		}

		public bool DoPostDropTransitions(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence)
		{
			if (Fixture == null || Fixture.Owner == null) {
				return false;
			}
			ICannonTransition fire = transitionFactory.FireCannonTransition(gate, Fixture.Owner, effectFactory);
			fire.Apply();
			if (fence != null) {
				fence.AddGate(fire);
			}
			return true;
		}

		public bool DoPostMatchTransitions(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence) { return false; }
		public bool DoMidCascadeTransitions(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence) { return false; }
		public void ConnectivityUpdated(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IBoardEvent why) { }
		public bool DoSwapTransitions(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence, ModelCell a, ModelCell b) { return false; }
	}
}
