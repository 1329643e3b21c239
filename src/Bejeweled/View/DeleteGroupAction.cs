using System.Collections.Generic;
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// A group of matched pieces cleared: once they and their cells are free, the pieces shrink away
	/// over the board's combine duration and their views are destroyed.
	/// </summary>
	public class DeleteGroupAction : ViewAction, IDamageAction
	{
		private readonly List<ModelCell> Cells = new List<ModelCell>();
		private readonly List<ModelPiece> Pieces = new List<ModelPiece>();
		private List<ViewPiece> Views;
		private float Elapsed;

		public DeleteGroupAction(ViewBoard board, IBoardEvent fence, IEnumerable<ModelCell> cells, IEnumerable<ModelPiece> pieces) : base(board, fence)
		{
			foreach (ModelCell cell in cells) {
				Cells.Add(Prepare(cell));
			}
			foreach (ModelPiece piece in pieces) {
				if (piece != null) {
					Pieces.Add(Prepare(piece));
				}
			}
		}

		public IBoardEvent SplosionTrigger
		{
			get { return this; }
		}

		public override bool ViewIsReady()
		{
			return Cells.TrueForAll(IsReady) && IsReadyAll(Pieces);
		}

		public override void ActivateView()
		{
			Cells.ForEach(c => Activate(c));
			Views = ActivateAll(Pieces);
		}

		public override void OnStart()
		{
		}

		public override void OnUpdate(float deltaTime)
		{
			Elapsed += deltaTime;
			float scale = 1f - Mathf.Clamp01(Elapsed / BoardProperties.Instance.CombineDuration);
			Views.ForEach(v => v.transform.localScale = Vector3.one * scale);
			if (scale <= 0f) {
				FinishAction();
			}
		}

		public override void OnFinish()
		{
			Views.ForEach(ViewPiece.DestroyAction);
		}
	}
}
