using UnityEngine;
using System;

namespace Bejeweled.View
{
	/// <summary>
	/// Represents a single cell on the snake board.
	/// </summary>
	[ExecuteInEditMode]
	public class SnakeCell : MonoBehaviour
	{
		/// <summary>
		/// Determines whether this instance is shuffling.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is shuffling; otherwise, <c>false</c>.
		/// </value>
		public bool Shuffling { get; protected set; }
		
		/// <summary>
		/// Gets or sets the previous snake starting with the tail concluding with the head.
		/// </summary>
		/// <value>
		/// The previous snake.
		/// </value>
		[NonSerialized]
		public SnakeCell Last;
		
		// Optional, set when the shuffling directions are known
		/// <summary>
		/// The next snake in order starting with the tail and concluding with the head (or empty).
		/// </summary>
		public SnakeCell Next;
		
		/// <summary>
		/// Determines whether object movement will be teleported into this cell where true.
		/// The position will be warped randomly
		/// </summary>
		public bool Teleport;
		
		/// <summary>
		/// Logical width/height of a snake cell in world space.
		/// </summary>
		public readonly float CellSize = 1.0f;
		
		/// <summary>
		/// The small arrow displayed on the next lowest snake cell.
		/// </summary>
		public Transform Arrow;
		
		protected float ShuffleCummulativeTime;
		protected float ShuffleDuration;
		protected Vector3 ShuffleStartPosition;
		protected Vector3 ShuffleEndPosition;
		protected bool NextTeleport;

		protected GameObject CurrentVisualization;
		protected GameObject CurrentVisualizationPrefab;
		
		/// <summary>
		/// Init everything.
		/// </summary>
		public void Awake()
		{
			// Link the snake
			if (Next != null)
			{
				Next.Last = this;
			}
		}

		/// <summary>
		/// Process and set everything.
		/// </summary>
		public virtual void Start()
		{
			Shuffling = false;
			
			// Always disable the visual arrow on start
			if (Arrow != null && Application.isPlaying)
			{
				Arrow.gameObject.SetActive(false);
			}
			
			// Always point the arrow toward the next cell
			if (Arrow != null && Next != null)
			{
				Vector3 dir = Next.transform.position - this.transform.position;
				Arrow.transform.eulerAngles = new Vector3(0,0,(180.0f/(float)System.Math.PI)*Mathf.Atan2(dir.y, dir.x));
			}
			
			/// Sets visual path in play mode
			if (Application.isPlaying)
			{
				SetCurrentVisuals();
			}
		}
		
		private void OnDestroy()
		{
			if( tweener != null )
			{
				tweener.cancel();
			}
		}
		
		/// <summary>
		/// Update this instance if enabled.
		/// Sets transform based on shuffling parameters
		/// </summary>
		public virtual void Update()
		{
			if (Application.isPlaying)
			{
				if (Shuffling)
				{
					ShuffleCummulativeTime += Time.deltaTime;
					
					// End condition
					if (ShuffleCummulativeTime > ShuffleDuration)
					{
						// Alignment in the case that the game loop says that the shuffle has finished
						this.transform.position = ShuffleEndPosition;
						
						Shuffling = false;
						this.enabled = false;   // More efficient, will be enabled a new batch.
					}
					else
					{
						// Between start and end
						if (!Teleport)
						{
							float t = Mathf.Clamp((ShuffleCummulativeTime / ShuffleDuration), 0.0f, 1.0f);
							float v = Mathf.SmoothStep(0.0f, 1.0f, t);
							this.transform.position = Vector3.Lerp(ShuffleStartPosition, ShuffleEndPosition, v);
						}
						else
						{
							this.transform.position = new Vector3(-2000.0f, -2000.0f, -2000.0f);
						}
					}
					
					// Fix the arrow angle
					if (Arrow != null)
					{
						Vector3 dir = Next.transform.position - this.transform.position;
						Arrow.transform.eulerAngles = new Vector3(0,0,(180.0f/(float)System.Math.PI)*Mathf.Atan2(dir.y, dir.x));
					}
				}
			}
		}

		/// <summary>
		/// Snap the cell to a fictitious grid independent of CellSize or sublocations in its hierarchy.
		/// Also rename this gameobject appropriately.
		/// </summary>
		protected void SnapLocation()
		{
			if (GetComponent<ViewCell>() == null)
			{
				Vector3 loc = this.transform.localPosition;
				
				float worldCellSize = 1.0f;
				// The offset results in the center of the cell being placed on the grid location (instead of the corner)
				float worldCellOffset = 0.0f;
				// Move to the proper x offset
				loc.x = ((float)System.Math.Round(loc.x / CellSize * worldCellSize + worldCellOffset) - worldCellOffset) * CellSize / worldCellSize;
				loc.y = ((float)System.Math.Round(loc.y / CellSize * worldCellSize + worldCellOffset) - worldCellOffset) * CellSize / worldCellSize;
				loc.z = ((float)System.Math.Round(loc.z / CellSize * worldCellSize + worldCellOffset) - worldCellOffset) * CellSize / worldCellSize;
				
				// Apply new local position
				this.transform.localPosition = loc;
				
				// Do not calculate logical locations based on sublocations in the hierarchy.
				int newCol = (int)Math.Round(transform.position.x / CellSize);
				int newRow = (int)Math.Round(transform.position.y / CellSize);
				
				// Rename this game object		
				this.gameObject.name = string.Format("{0}_r{1:00}_c{2:00}", "SnakeCell", newRow, newCol);
			}
		}

		// Visualize the next location in the snake
		/// <summary>
		/// Draw visual gizmos to assist in identifying the path the snake will take.
		/// </summary>
		public virtual void OnDrawGizmos()
		{
			Gizmos.DrawIcon(this.transform.position, "footprint");
			
			if (Next != null)
			{
				if (Teleport)
				{
					Gizmos.color = new Color(1.0f, 0.2f, 0.8f, 0.25f);
				}
				else
				{
					Gizmos.color = new Color(1.0f, 0.0f, 0.5f, 0.5f);
				}				

				UnityEngine.Gizmos.DrawLine(this.transform.position, Next.transform.position);
			}
			else
			{
				Gizmos.DrawIcon(this.transform.position, "stop_sign");
			}
		}
		
		private LTDescr tweener = null;
		/// <summary>
		/// Displays the arrow.
		/// </summary>
		public void Arm()
		{
			if (Arrow != null)
			{				
				if( tweener != null )
				{
					tweener.cancel();
				}
				
				tweener = LeanTween.color( Arrow.gameObject, new Color(1,1,1,0.9f) , 2 );
				if ( tweener != null )
				{
					tweener.setDelay(0);
					tweener.setEase( LeanTweenType.easeInOutCubic );
					tweener.setLoopPingPong();
					tweener.setRepeat(-1);
					tweener.setFromColor( new Color( 1, 1, 1, 0) );
				}
			}
		}
		
		/// <summary>
		/// Hides the arrow.
		/// </summary>
		public void Disarm()
		{
			if (Arrow != null)
			{
				if( tweener != null )
				{
					tweener.cancel();
					tweener = null;
				}
				
				LTDescr tweenFadeAway = LeanTween.color( Arrow.gameObject, new Color(1,1,1,0) , 1 );
				if(tweenFadeAway != null)
				{
					tweenFadeAway.setDelay(0);
					tweenFadeAway.setLoopOnce();
				}
			}
		}
		
		/// <summary>
		/// Start the shuffling action toward this object's Next.
		/// Destination, end times, delta per frame are cached for update.
		/// </summary>
		/// <param name='duration'>
		/// Duration.
		/// </param>
		public virtual void BeginShuffle(float duration)
		{
			if (Next != null)
			{
				ShuffleDuration = duration;
				ShuffleCummulativeTime = 0;
				Shuffling = true;

				ShuffleStartPosition = this.transform.position;
				ShuffleEndPosition = Next.transform.position;
				
				// Throb the arrow in the direction of motion
				if (Arrow != null)
				{
					if( tweener != null )
					{
						tweener.cancel();
						tweener = null;
					}
					
					LTDescr tweenFadeIn = LeanTween.color( Arrow.gameObject, new Color(1,1,1,0.85f) , 0.25f );
					if(tweenFadeIn != null)
					{
						tweenFadeIn.setDelay(0);
						tweenFadeIn.setLoopOnce();
					}
				}
			}
			
			// Begin the update cycle and fade out
			this.enabled = true;
		}

		/// <summary>
		/// This is called by the SnakeShuffle routine in the view board.
		/// This may be called after a shuffling action on the snake has been decided by the model
		/// or after the animation has completed.
		/// All snake fixtures should realize the action being taken is part of the completed action
		/// so that their states can be updated accordingly.
		/// In the case that the sequence has already completed, the next state is already set
		/// so that this function can simply apply the future state.
		/// </summary>
		public virtual void EndShuffle()
		{
			if (Next != null)
			{
				NextTeleport = Next.Teleport;
			}
		}

		public virtual void FinalizeShuffle()
		{
			Teleport = NextTeleport;
			
			if (GetComponent<ViewCell>() != null && Application.isPlaying)
			{
				SetCurrentVisuals();
			}
		}
		
		protected virtual void SetCurrentVisuals()
		{
			if (Next == null || Last == null)
			{
				return;
			}
			
			if (GetComponent<ViewCell>() == null)
			{
				return;
			}

			Vector3 nextDirection = Next.transform.position-transform.position;
			Vector3 lastDirection = transform.position-Last.transform.position;
			bool isStraight = (Vector3.Dot( nextDirection, lastDirection ) > nextDirection.magnitude*0.5f);
			if (isStraight)
			{
				if (CurrentVisualizationPrefab != BoardProperties.Instance.SnakeStraight)
				{
					if (CurrentVisualization != null)
					{
						Destroy(CurrentVisualization);
					}
					
					CurrentVisualizationPrefab = BoardProperties.Instance.SnakeStraight;
					CurrentVisualization = (GameObject)Instantiate(CurrentVisualizationPrefab) as GameObject;
					CurrentVisualization.transform.parent = this.gameObject.transform;
				}
			}
			else
			{
				bool isClockwiseTurn = Vector3.Cross(nextDirection, lastDirection).z > 0;
				if (isClockwiseTurn)
				{
					if (CurrentVisualizationPrefab != BoardProperties.Instance.SnakeClockwiseTurn)
					{
						if (CurrentVisualization != null)
						{
							Destroy(CurrentVisualization);
						}

						CurrentVisualizationPrefab = BoardProperties.Instance.SnakeClockwiseTurn;
						CurrentVisualization = (GameObject)Instantiate(CurrentVisualizationPrefab) as GameObject;
						CurrentVisualization.transform.parent = this.gameObject.transform;
					}
				}
				else
				{
					if (CurrentVisualizationPrefab != BoardProperties.Instance.SnakeCounterClockwiseTurn)
					{
						if (CurrentVisualization != null)
						{
							Destroy(CurrentVisualization);
						}

						CurrentVisualizationPrefab = BoardProperties.Instance.SnakeCounterClockwiseTurn;
						CurrentVisualization = (GameObject)Instantiate(CurrentVisualizationPrefab) as GameObject;
						CurrentVisualization.transform.parent = this.gameObject.transform;
					}
				}
			}
			
			if (CurrentVisualization != null)
			{
				Vector3 eulerAngles = new Vector3(0,0,0);
				eulerAngles.z = VectorToRotation(nextDirection);
				CurrentVisualization.transform.eulerAngles = eulerAngles;
				CurrentVisualization.transform.localPosition = Vector3.zero;
				CurrentVisualization.transform.localScale = Vector3.one;
			}
		}
		
		private float VectorToRotation( Vector3 directionVector )
		{
			if ( Mathf.Abs(directionVector.x) > Mathf.Abs(directionVector.y) )
			{
				if (directionVector.x > 0)
				{
					return 0;
				}
				
				return 180;
			}
			
			return ( directionVector.y > 0 ) ? 90 : -90;
		}
	}
}
