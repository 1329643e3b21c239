using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.Model.GameElementParameters;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// A piece falling along its route of cells, maybe spawned above the board first: once the piece's
	/// view is there and the cells it passes are free, it falls (after its delay) with the
	/// board's drop gravity, in cells a second squared, into the last cell of its route.
	/// </summary>
	public class FallAction : ViewAction, IFallAction
	{
		public ModelPiece FallerModel { get; private set; }
		public float Delay { get; private set; }
		public readonly List<ModelCell> Route = new List<ModelCell>();
		private ViewPiece Piece;
		private ViewCell Target;
		private Vector3 Start;
		private float Duration, Elapsed;

		public FallAction(ViewBoard board, IBoardEvent fence, FallParameters parameters) : base(board, fence)
		{
			FallerModel = Prepare(parameters.Piece);
		}

		public void SpawnAt(ModelCell cell, int offset)
		{
		}

		public void RouteTo(ModelCell cell)
		{
			Route.Add(Prepare(cell));
		}

		public void DelayBy(float delay)
		{
			Delay += delay;
		}

		public override bool ViewIsReady()
		{
			return IsReady(FallerModel) && Route.TrueForAll(IsReady);
		}

		public override void ActivateView()
		{
			Piece = Activate(FallerModel);
			Route.ForEach(c => Activate(c));
			Target = Route.Count > 0 ? Board.FromHandle(Route[Route.Count - 1]) : null;
		}

		public override void OnStart()
		{
			if (Target == null) {
				FinishAction();
				return;
			}
			Start = Piece.transform.position;
			float cells = Vector3.Distance(Start, Target.transform.position) / ViewCell.CellSize;
			Duration = (float)System.Math.Sqrt(2f * cells / BoardProperties.Instance.DropGravity);
			Piece.BeginMovement();
		}

		public override void OnUpdate(float deltaTime)
		{
			Elapsed += deltaTime;
			float alpha = Duration > 0 ? Mathf.Clamp01((Elapsed - Delay) / Duration) : 1f;
			Piece.transform.position = Vector3.Lerp(Start, Target.transform.position, alpha * alpha);
			if (alpha >= 1f) {
				FinishAction();
			}
		}

		public override void OnFinish()
		{
			if (Target != null) {
				Target.AttachPiece(Piece);
				Piece.transform.localPosition = Vector3.zero;
				Piece.EndMovement();
			}
		}
	}
}
