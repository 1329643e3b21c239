/*
 * Destroys the fixtures of the given cells in one action that lists them all as destroyed and none
 * as damaged; cells without a fixture are skipped.
 */
using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// Destroys the fixtures of the cells.
	/// </summary>
	public class DestroyAllFixturesTransition : ModelTransition
	{
		public DestroyAllFixturesTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> destroyCells)
			: base(inputFence, board, destroyCells)
		{
		}

		protected override void OnApply()
		{
			// Filtered first, so each fixture is read before its cell loses it.
			List<ModelCell> cells = InputCells.FindAll(c => c.Fixture != null);
			AddAction(ActionFactory.CreateDamageFixturesAction(InputFence, new List<ModelFixture>(), cells.ConvertAll(c => c.Fixture)));
			cells.ForEach(c => Board.DestroyFixtureInCell(c, this));
		}
	}
}
