using System.Collections.Generic;
using Bejeweled.Model;

namespace Bejeweled.View
{
	/// <summary>
	/// The base of a view action: it shows its part of a change on the board's view, in turn. The model's
	/// handles it touches are prepared (queued) in the order the actions are made; the board pumps it
	/// each frame: once its fence is finished and each handle's view is free for it (ViewIsReady), it
	/// activates the views, starts, updates each frame until it calls FinishAction, and then releases
	/// them. With no board (a model driven alone) it is finished once its fence is.
	/// </summary>
	public class ViewAction : IViewAction
	{
		protected ViewBoard Board;
		protected IBoardEvent Fence;
		private readonly List<IViewActionSource> Held = new List<IViewActionSource>();
		private bool Started, Finished;

		public ViewAction(ViewBoard board, IBoardEvent fence)
		{
			Board = board;
			Fence = fence;
			if (Board != null) {
				Board.AddAction(this);
			}
		}

		public bool IsReady()
		{
			return Fence == null || Fence.IsFinished();
		}

		public virtual bool IsFinished()
		{
			Finished = Finished || Board == null && IsReady();
			return Finished;
		}

		// One frame of the action; false once it is finished.
		public bool Pump(float deltaTime)
		{
			if (!Started) {
				if (!IsReady() || !ViewIsReady()) {
					return true;
				}
				Started = true;
				ActivateView();
				OnStart();
			} else if (!Finished) {
				OnUpdate(deltaTime);
			}
			return !Finished;
		}

		public virtual bool ViewIsReady() { return true; }
		public virtual void ActivateView() { }
		public virtual void OnStart() { FinishAction(); }
		public virtual void OnUpdate(float deltaTime) { }
		public virtual void OnFinish() { }

		public void FinishAction()
		{
			if (Finished) {
				return;
			}
			Finished = true;
			OnFinish();
			foreach (IViewActionSource source in Held) {
				if (source.ActionQueue != null) {
					source.ActionQueue.Remove(this);
				}
				if (source.CurrentAction == this) {
					source.CurrentAction = null;
				}
			}
		}

		// The action takes its turn on a handle: it leaves the queue and is the handle's current action.
		public static void Begin(IViewActionSource source, IViewAction action)
		{
			source.ActionQueue.Remove(action);
			source.CurrentAction = action;
			var viewAction = action as ViewAction;
			if (viewAction != null && !viewAction.Held.Contains(source)) {
				viewAction.Held.Add(source);
			}
		}

		// A handle is free for the action when no other holds it and no earlier one waits for it.
		public static bool IsFree(IViewActionSource source, IViewAction action)
		{
			return source != null && (source.CurrentAction == null || source.CurrentAction == action)
				&& (!source.ActionQueue.Contains(action) || source.ActionQueue[0] == action);
		}

		protected T Prepare<T>(T handle) where T : IViewActionSource
		{
			if (handle != null && Board != null) {
				handle.PrepareForAction(this);
				if (!Held.Contains(handle)) {
					Held.Add(handle);
				}
			}
			return handle;
		}

		protected IEnumerable<ModelPiece> PrepareAll(IEnumerable<ModelPiece> pieces)
		{
			var prepared = new List<ModelPiece>();
			foreach (ModelPiece piece in pieces) {
				prepared.Add(Prepare(piece));
			}
			return prepared;
		}

		protected bool IsReady(IViewActionSource handle)
		{
			if (handle == null) {
				return true;
			}
			IViewActionTarget target = handle.FindTarget(Board);
			return target != null && target.IsReadyForAction(this);
		}

		protected bool IsReadyAll(IEnumerable<ModelPiece> pieces)
		{
			foreach (ModelPiece piece in pieces) {
				if (!IsReady(piece)) {
					return false;
				}
			}
			return true;
		}

		protected ViewCell Activate(ModelCell cell)
		{
			ViewCell view = Board.FromHandle(cell);
			if (view != null) {
				view.BeginAction(this);
			}
			return view;
		}

		protected ViewPiece Activate(ModelPiece piece)
		{
			ViewPiece view = Board.FromHandle(piece);
			if (view != null) {
				view.BeginAction(this);
			}
			return view;
		}

		protected List<ViewPiece> ActivateAll(IEnumerable<ModelPiece> pieces)
		{
			var views = new List<ViewPiece>();
			foreach (ModelPiece piece in pieces) {
				ViewPiece view = Activate(piece);
				if (view != null) {
					views.Add(view);
				}
			}
			return views;
		}
	}
}
