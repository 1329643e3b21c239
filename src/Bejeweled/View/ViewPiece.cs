using Bejeweled.Events;
using Bejeweled.Model;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Bejeweled.View
{
	/// <summary>
	/// The view of one piece, named after the cell that holds it and its colour ("Gem_x_y_Red"), so
	/// that the board reads in the hierarchy. A press and release on it are the player's swipe, handed
	/// to the board's touch control. Actions take their turns on it for its model piece.
	/// </summary>
	public class ViewPiece : MonoBehaviour, IViewActionTarget, IPointerDownHandler, IPointerUpHandler
	{
		public ModelPiece Model { get; private set; }
		public ViewCell Owner { get; set; }
		public bool HintHilighted { get; private set; }
		// The piece's art (none without a prefab that has it): effects fly it loose from the piece.
		public GameObject BaseGem;

		public Descriptor[] MatchDescriptors { get { return Model.MatchDescriptors.ToArray(); } }

		// The view of a piece made from its prefab (a blank object without art), bound to its handle.
		public static ViewPiece CreateAction(GameObject prefab, ModelPiece piece)
		{
			GameObject art = prefab != null ? Instantiate(prefab) : new GameObject();
			ViewPiece view = art.GetComponent<ViewPiece>() ?? art.AddComponent<ViewPiece>();
			view.Model = piece;
			view.transform.SetParent(ViewBoard.Instance.transform, true);
			view.UpdateName();
			ViewBoard.Instance.Bind(piece, view);
			return view;
		}

		public static void DestroyAction(ViewPiece piece)
		{
			if (piece.Owner != null && piece.Owner.Piece == piece) {
				piece.Owner.DetachPiece();
			}
			ViewBoard.Instance.Unbind(piece.Model);
			piece.OnDestroyedByGame();
			Destroy(piece.gameObject);
		}

		public virtual void Start() { }
		public virtual IModelSequencer CreateSequencer() { return null; }
		public virtual void SetSequencer(IModelSequencer sequencer) { }
		protected virtual void OnDestroyedByGame() { }

		public void UpdateName()
		{
			string colour = Model.MatchDescriptors.Count > 0 ? Model.MatchDescriptors[0].name : "None";
			name = Owner != null ? "Gem_" + Owner.X + "_" + Owner.Y + "_" + colour : "Gem_" + colour;
		}

		public void BeginMovement()
		{
			App.Instance.EventManager.SendEvent(new BeginPieceMovement { piece = this });
		}
		public void EndMovement() { }

		public void SetHintHilighted(bool hilighted) { HintHilighted = hilighted; }

		public GameObject DetachArt()
		{
			GameObject art = BaseGem;
			if (art != null) {
				art.transform.SetParent(ViewBoard.Instance.transform, true);
				BaseGem = null;
			}
			return art;
		}

		public GameObject DetachArtAndKillEffects()
		{
			GameObject art = DetachArt();
			if (art != null) {
				foreach (ParticleSystem effect in art.GetComponentsInChildren<ParticleSystem>()) {
					Destroy(effect.gameObject);
				}
			}
			return art;
		}

		public IViewActionSource ActionSource { get { return Model; } }
		public bool IsReadyForAction(IViewAction action) { return ViewAction.IsFree(Model, action); }
		public void BeginAction(IViewAction action) { ViewAction.Begin(Model, action); }
		public void ReleaseFromAction(IViewAction action) { if (Model.CurrentAction == action) Model.CurrentAction = null; }

		public void OnPointerDown(PointerEventData eventData)
		{
			if (BoardTouchControl.InstanceOrNull != null) {
				BoardTouchControl.Instance.Press(eventData.position);
			}
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			if (BoardTouchControl.InstanceOrNull != null) {
				BoardTouchControl.Instance.Release(eventData.position);
			}
		}
	}
}
