using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// A fixture placed in a cell: in the cell's turn the fixture's view is made there, from its prefab
	/// when it was spawned from one (a blank object without art otherwise), named after what it is
	/// ("Fixture_Rocket"), and told of its model.
	/// </summary>
	public class FillFixtureAction : ViewAction
	{
		private readonly ISpawnableFixture Spawn;
		private readonly ModelFixture Fixture;
		private readonly ModelCell AtHandle;

		public FillFixtureAction(ViewBoard board, IBoardEvent fence, ISpawnableFixture spawn, ModelFixture fixture, ModelCell at) : base(board, fence)
		{
			Spawn = spawn;
			Fixture = fixture;
			AtHandle = Prepare(at);
		}

		public override bool ViewIsReady()
		{
			return IsReady(AtHandle);
		}

		public override void OnStart()
		{
			var prefab = Spawn as ViewFixture;
			GameObject art = prefab != null ? Object.Instantiate(prefab.gameObject) : new GameObject();
			ViewFixture view = art.GetComponent<ViewFixture>() ?? art.AddComponent<ViewFixture>();
			Descriptor[] behavior = Spawn.BehaviorDescriptors();
			view.name = "Fixture_" + (behavior.Length > 0 ? behavior[0].name : "None");
			view.transform.SetParent(Activate(AtHandle).transform, false);
			Board.Bind(Fixture, view);
			view.OnModelCreated(Fixture);
			FinishAction();
		}
	}
}
