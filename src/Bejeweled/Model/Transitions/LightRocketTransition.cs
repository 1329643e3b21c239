using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// A lit rocket flies from its cell along its line to the explosion cell; the damage it does is
	/// the lighting command's.
	/// </summary>
	public class LightRocketTransition : ModelTransition
	{
		private readonly ModelFixture Rocket;
		private readonly ModelCell ExplosionCell;
		private readonly List<ModelCell> Verticals, ExplosionCells;

		public LightRocketTransition(IBoardEvent inputFence, IModelBoard board, ModelCell rocketCell, ModelFixture rocketFixture, ModelCell explosionCell, List<ModelCell> verticals, List<ModelCell> explosionCells)
			: base(inputFence, board, new List<ModelCell> { rocketCell })
		{
			Rocket = rocketFixture;
			ExplosionCell = explosionCell;
			Verticals = verticals;
			ExplosionCells = explosionCells;
		}

		protected override void OnApply()
		{
			AddAction(ActionFactory.CreateLightRocketAction(InputFence, Rocket, ExplosionCell, Verticals.ConvertAll(c => c.Piece), ExplosionCells.ConvertAll(c => c.Piece), ExplosionCells.FindAll(c => c.Fixture != null).ConvertAll(c => c.Fixture)));
		}
	}
}
