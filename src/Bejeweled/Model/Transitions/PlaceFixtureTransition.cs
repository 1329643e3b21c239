using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// Places a new fixture made from the spawnable in each of the cells, in place of the fixture there.
	/// </summary>
	public class PlaceFixtureTransition : ModelTransition
	{
		private readonly ISpawnableFixture Spawn;

		public PlaceFixtureTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, ISpawnableFixture fixture)
			: base(inputFence, board, inputCells)
		{
			Spawn = fixture;
		}

		protected override void OnApply()
		{
			foreach (ModelCell cell in InputCells) {
				Board.DestroyFixtureInCell(cell, this);
				var fixture = new ModelFixture(Spawn.BehaviorDescriptors(), Spawn.StartingHitPoints(), null) { Orientation = Spawn.StartingOrientation() };
				cell.AttachFixture(fixture);
				IViewAction action = ActionFactory.FillFixtureAction(InputFence, Spawn, fixture, cell);
				fixture.Init(Board, action);
				AddAction(action);
			}
		}
	}
}
