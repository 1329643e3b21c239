/*
 * Prepares every damaged and destroyed fixture and waits until all of them are ready. On start it
 * unbinds and destroys the view of each destroyed fixture, then finishes in the same call.
 */
using System.Collections.Generic;
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// Fixtures damaged: in their turn, the views of those destroyed go.
	/// </summary>
	public class DamageFixturesAction : ViewAction
	{
		private readonly List<ModelFixture> Damaged = new List<ModelFixture>();
		private readonly List<ModelFixture> Destroyed;

		public DamageFixturesAction(ViewBoard board, IBoardEvent fence, IEnumerable<ModelFixture> damaged, IEnumerable<ModelFixture> destroyed) : base(board, fence)
		{
			foreach (ModelFixture fixture in damaged) {
				Damaged.Add(Prepare(fixture));
			}
			// Null entries are dropped from the destroyed list, so OnStart never looks up a view
			// for null; the damaged list is kept as given.
			Destroyed = new List<ModelFixture>(destroyed).FindAll(f => f != null);
			Destroyed.ForEach(f => Prepare(f));
		}

		public override bool ViewIsReady()
		{
			return Damaged.TrueForAll(IsReady) && Destroyed.TrueForAll(IsReady);
		}

		public override void OnStart()
		{
			foreach (ModelFixture fixture in Destroyed) {
				var view = (ViewFixture)Board.FromHandle(fixture);
				Board.Unbind(fixture);
				Object.Destroy(view.gameObject);
			}
			FinishAction();
		}
	}
}
