using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// The goal toggles of the cells stop toggling and become goals for good.
	/// </summary>
	public class TurnOffGoalTogglesTransition : ModelTransition
	{
		public TurnOffGoalTogglesTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> cells)
			: base(inputFence, board, cells)
		{
		}

		protected override void OnApply()
		{
			foreach (ModelCell cell in InputCells.FindAll(c => c.Fixture != null && c.Fixture.TogglesGoal)) {
				ModelFixture fixture = cell.Fixture;
				fixture.RemoveGoalToggle(Board, descriptors => AddAction(ActionFactory.CreateUpdateFixtureDescriptorsAction(InputFence, fixture, descriptors, null)), this);
			}
		}
	}
}
