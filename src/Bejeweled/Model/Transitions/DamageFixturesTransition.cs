using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// Hits the fixtures of the cells once each: a rocket is lit, a goal toggle flips, another fixture
	/// loses a hit point and is destroyed when it has none left.
	/// </summary>
	public class DamageFixturesTransition : ModelTransition
	{
		public DamageFixturesTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> damagedCells)
			: base(inputFence, board, damagedCells)
		{
		}

		protected override void OnApply()
		{
			var damaged = new List<ModelFixture>();
			var destroyed = new List<ModelFixture>();
			foreach (ModelCell cell in InputCells.FindAll(c => c.Fixture != null)) {
				ModelFixture fixture = cell.Fixture;
				damaged.Add(fixture);
				fixture.Damage(Board, ((ModelBoard)Board).CommandFactory, 1, wasDestroyed => { if (wasDestroyed) destroyed.Add(fixture); }, null, this);
			}
			AddAction(ActionFactory.CreateDamageFixturesAction(InputFence, damaged, destroyed));
			destroyed.ForEach(f => Board.DestroyFixtureInCell(f.Owner, this));
		}
	}
}
