using System.Collections.Generic;

namespace Bejeweled.Model.Actions
{
	/// <summary>
	/// The base of a transition: OnApply changes the model at once, and the view actions it adds show
	/// the change after InputFence. The transition is finished when they all are.
	/// </summary>
	public abstract class ModelTransition : IModelTransition
	{
		protected IModelBoard Board;
		protected IViewActionFactory ActionFactory;
		protected IBoardEvent InputFence;
		protected List<ModelCell> InputCells;
		private readonly List<IBoardEvent> Actions = new List<IBoardEvent>();
		private IFenceAction Output;

		protected ModelTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells)
		{
			InputFence = inputFence;
			Board = board;
			InputCells = inputCells;
			ActionFactory = board.GetActionFactory();
		}

		protected abstract void OnApply();

		protected void AddAction(IViewAction action)
		{
			Actions.Add(action);
		}

		public void Apply()
		{
			OnApply();
			Output = ActionFactory.CreateFenceAction(InputFence, Actions);
		}

		public IViewAction OutputFence()
		{
			return Output;
		}

		public bool IsFinished()
		{
			return Output != null && Output.IsFinished();
		}
	}
}
