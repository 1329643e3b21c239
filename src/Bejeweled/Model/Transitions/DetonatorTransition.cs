using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// A meteor strikes the cells: the damage that follows waits on the meteor chain, which the strike
	/// is chained to.
	/// </summary>
	public class DetonatorTransition : ModelTransition
	{
		private readonly ChainEvent MeteorChain;

		public DetonatorTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, ChainEvent meteoChain)
			: base(inputFence, board, inputCells)
		{
			MeteorChain = meteoChain;
		}

		protected override void OnApply()
		{
			foreach (ModelCell cell in InputCells) {
				IViewAction strike = ActionFactory.CreateApplyEffectAction(InputFence, cell, null, MeteorChain);
				MeteorChain.ChainTo(strike);
				AddAction(strike);
			}
		}
	}
}
