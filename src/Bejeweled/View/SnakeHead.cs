using UnityEngine;
using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.Content;

namespace Bejeweled.View
{
	/// <summary>
	/// A snake head is a snake head, it is a snake cell with some functionality added
	/// for supporting drag movements.
	/// </summary>
	public class SnakeHead : SnakeCell
	{
		/// <summary>
		/// The maximum X in which this snake is confined to shuffling.
		/// </summary>
		public int MaxX = 7;
		
		/// <summary>
		/// The maximum Y in which this snake is confined to shuffling.
		/// </summary>
		public int MaxY = 7;
		
		/// <summary>
		/// The minimum X in which this snake is confined to shuffling.
		/// </summary>
		public int MinX = 0;
		
		/// <summary>
		/// The minimum Y in which this snake is confined to shuffling.
		/// </summary>
		public int MinY = 0;
		
		/// <summary>
		/// The last touch position, snake will try to snap to this position when finished dragging.
		/// </summary>
		private Vector3 LastTouch;
		
		/// <summary>
		/// Trace the mouse path rendering an arrow on the screen.
		/// </summary>
		private List<Vector3> MovePath;
		
		/// <summary>
		/// The group parent which maintains this snake as a member.
		/// </summary>
		private SnakeGroup Group;
		
		/// <summary>
		/// Initialize variables.
		/// </summary>
		public override void Start()
		{
			MovePath = new List<Vector3>();
			Group = this.transform.parent.GetComponent<SnakeGroup>();
			
			base.Start();
			
			Dragging = false;
			
			BoardTouchControl.Instance.OnModeChange += HandleTouchControlModeChange;
		}

		/// <summary>
		/// Some boost interrupted the snake drag, clear dragging status.
		/// </summary>
		/// <param name='newMode'>
		/// New mode.
		/// </param>
		private void HandleTouchControlModeChange (BoardTouchControl.Mode newMode, BoostDescription pendingBoost)
		{
			if (Dragging && newMode != BoardTouchControl.Mode.DragSnake)
			{
				EndDrag();
			}
		}

		/// <summary>
		/// Evaluate shuffling and snapping conditions.
		/// </summary>
		public override void Update()
		{
			base.Update();
			
			/// For snapping
			if (!Shuffling)
			{
				int origCol, origRow;
				ViewCell.TransitionToXY(transform.position.x, transform.position.y, out origCol, out origRow);
				while (MovePath.Count > 0)
				{
					/// The target player movement mouse location.
					Vector3 next = MovePath[0]; MovePath.RemoveAt(0);
					
					/// Convert the screen mouse space into world space.
					Vector3 dest = ToWorldSpace(next);
					int destCol, destRow;
					ViewCell.TransitionToXY(dest.x, dest.y, out destCol, out destRow);
					
					/// Two cases, if we haven't left the current column we should wait
					if (origCol == destCol && origRow == destRow)
					{
						continue;
					}
					/// or if the movement is diagonal, only horizontal/vertical movement is allowed.
					else if (origCol != destCol && origRow != destRow)
					{
						continue;
					}
					
					/// Only allow snapping movement between adjacent cells.
					if (Mathf.Abs(origCol - destCol) + Mathf.Abs(origRow - destRow) != 1)
					{
						continue;
					}
					/// Only allow snapping movement within the maximum X,Y in world space.
					else if (destCol < MinX || destCol > MaxX || destRow < MinY || destRow > MaxY)
					{
						continue;
					}
					
					/// Force connectivity up to date.  Shuffling could be dirty at the moment.
					ViewBoard.Instance.RebuildConnectivityImmediateNoDirty();
					
					bool anEmptyCell = ViewBoard.Instance.FindCell(destCol, destRow) == null;
					
					if (!anEmptyCell)
					{
						// bail if we're the snake and aren't connected (don't prevent open esacpe cells)
						bool isBlocked = (ViewBoard.Instance.FindCell(origCol + 1, origRow) == null ||
						ViewBoard.Instance.FindCell(origCol - 1, origRow) == null ||
						ViewBoard.Instance.FindCell(origCol , origRow + 1) == null ||
						ViewBoard.Instance.FindCell(origCol , origRow - 1) == null);
						
						if (isBlocked)
						{
							continue;
						}

						// Setup the head to snap to the position then deactivate it to let 
						// the other snake cells finish their motion.
						ShuffleEndPosition = transform.position;
						EndDrag();
						MovePath.Clear();
						
						this.GetComponent<Collider>().enabled = false;
					}
					else
					{
						float deltaCol = (destCol - origCol) * ViewCell.CellSize, deltaRow = -(destRow - origRow) * ViewCell.CellSize;
						ShuffleEndPosition = transform.position + new Vector3(deltaCol, deltaRow);
					}

					/// Set the speed based on how far the head is being moved.  For looks.
					/// Motions over distance > 4 will result in a fixed speed.
					float distance = 0;
					Vector3 p0 = dest;
					for (int i=0; i<MovePath.Count; i++)
					{
						Vector3 p1 = ToWorldSpace(MovePath[i]);
						distance += (p1 - p0).magnitude; 
						p0 = p1;
					}
					float moveCount = Mathf.Clamp(distance / ViewCell.CellSize / 4, 0, 1);
					Group.BeginShuffle(Mathf.Lerp(0.3f, 0.13f, moveCount));
					
					break;
				}
			}
			
			/// For new drags
			if (WasDragging && !Dragging && MovePath.Count == 0)
			{
				// Try issuing a snake shuffle command.  If it's not global (i.e. it's the only one on the board) then let it exist as a drag action
				if (ViewBoard.Instance.SnakeAnchorCommand(Group))
				{
					WasDragging = false;
					
					if (OnFinish != null)
					{
						OnFinish();
						OnFinish = null;
					}

					ShowDraggingVisualization(false);
				}
				else
				{
					Dragging = true;
				}
			}
			
			// Face intelligently
			if (CurrentVisualization != null)
			{
				Transform dir = (Next) ? Next.transform : null;
				if (dir == null)
				{
					dir = (Last) ? Last.transform : null;
				}
				
				if (dir != null)
				{
					CurrentVisualization.transform.right = (dir.position - transform.position).normalized;
				}
			}
		}
		
		/// <summary>
		/// To method mouse position in screen space to world space. 
		/// </summary>
		/// <param name='inScreenSpace'>
		/// In screen space.
		/// </param>
		private Vector3 ToWorldSpace(Vector3 inScreenSpace)
		{
			Plane touchPlane = new Plane(Vector3.forward, Vector3.zero);
			Ray touchRay = Camera.main.ScreenPointToRay(inScreenSpace);
			float distance;
			touchPlane.Raycast(touchRay, out distance);
			return touchRay.GetPoint(distance);
		}
		
		private bool Dragging;
		private bool WasDragging;
		private GetBoardFinishActionDelegate OnFinish;

		/// <summary>
		/// Initiate a board request for drag.
		/// </summary>
		/// <param name='touchPosition'>The mouse position.</param>
		public void BeginDrag(Vector3 touchPosition)
		{
			/// Issue a command only if the drag was not initiated commands can be snakes, or boosts.
			if (!WasDragging)
			{
				HashSet<IViewActionTarget> targets = new HashSet<IViewActionTarget>(BejUtil.Cast<ViewCell, IViewActionTarget>(Group.ViewCells));
				ViewBoard.Instance.GetBoardIdleCommand(targets, OnDragStart);
			}
		}

		/// <summary>
		/// Show a visualization on the tail to show that drag actions are happeningactions. 
		/// </summary>
		/// <param name='shouldEnable'>
		/// Whether to hide the tail (or show).
		/// </param>
		private void ShowDraggingVisualization(bool shouldEnable)
		{		
			// Let the tail visual play the sliding action to where the head is snapping to
			int idx = (Group.Shuffles[0] == this) ? Group.Shuffles.Count - 1 : 0;
			SnakeCell tail = Group.Shuffles[idx];
			
			// Shift or shrink scale to show/hide/indicate the dragging action.
			tail.transform.localScale = (shouldEnable ? 0.5f : 1.0f) * Vector3.one;
		}

		
		/// <summary>
		/// Action has been granted and the snake is being dragged.
		/// </summary>
		/// <param name='action'>The requesting view action.  Not used.</param>
		/// <param name='onFinish'>Listener for when the head has reached its destination</param>
		/// <returns>Whether the action can launch the drag</returns>
		private bool OnDragStart(IViewAction action, GetBoardFinishActionDelegate onFinish)
		{
			OnFinish = onFinish;
			
			MovePath.Add(LastTouch);
			
			// Switch the head/tail connection, the rest of the action is handled based on mouse position update.
			if (Next != null)
			{
				foreach (SnakeCell sc in Group.Shuffles)
				{
					SnakeCell tmp = sc.Next;
					sc.Next = sc.Last;
					sc.Last = tmp;
				}
			}
			
			ShowDraggingVisualization(true);

			this.enabled = true;
			Dragging = true;
			WasDragging = true;
			
			return true;
		}
		
		/// <summary>
		/// Called by pending motion to register moving the snake head based on a mouse position update
		/// </summary>
		/// <param name='touchPosition'>Mouse position in screen space</param>
		public void MoveDrag(Vector3 touchPosition)
		{
			if (Dragging)
			{
				MovePath.Add(touchPosition);
				
				this.enabled = true;    // Enable update (which handles snapping)
			}
			
			LastTouch = touchPosition;
		}
		
		/// <summary>
		/// Stop any drag action that was in progress.
		/// </summary>
		public void EndDrag()
		{
			this.enabled = true;    // Enable update
			Dragging = false;
		}
		
		/// <summary>
		/// Custom implementation of BeginShuffle with respect to the first member and not the last member of the group.
		/// </summary>
		/// <param name='duration'>
		/// Duration.
		/// </param>
		public override void BeginShuffle(float duration)
		{
			ShuffleDuration = duration;
			
			ShuffleCummulativeTime = 0;
			Shuffling = true;
			
			ShuffleStartPosition = this.transform.position;
			
			// End position for angular motion
			if (Next != null)
			{
				ShuffleEndPosition = Next.transform.position;
				this.GetComponent<Collider>().enabled = true;
			}

			// Visual indication of motion
			if (Arrow != null)
			{
				LTDescr tweenFadeIn = LeanTween.color( Arrow.gameObject, new Color(1, 1, 1, 0.85f) , 0.25f );
				if (tweenFadeIn != null)
				{
					tweenFadeIn.setDelay(0);
					tweenFadeIn.setLoopOnce();
				}
			}

			// Begin the update cycle
			this.enabled = true;
		}

		/// <summary>
		/// Custom visuals for snake head.
		/// </summary>
		protected override void SetCurrentVisuals()
		{
			this.GetComponent<Renderer>().enabled = false;
			
			if (CurrentVisualizationPrefab != BoardProperties.Instance.SnakePulltab)
			{
				if (CurrentVisualization != null)
				{
					Destroy(CurrentVisualization);
				}

				CurrentVisualizationPrefab = BoardProperties.Instance.SnakePulltab;
				CurrentVisualization = (GameObject)Instantiate(CurrentVisualizationPrefab) as GameObject;
				CurrentVisualization.transform.parent = this.gameObject.transform;
				CurrentVisualization.transform.localPosition = Vector3.zero;
			}
		}
	}
}
