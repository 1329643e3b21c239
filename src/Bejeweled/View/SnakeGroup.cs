using System;
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// Composite group as a head and several cells that lead it through movement.
	/// </summary>
	public class SnakeGroup : MonoBehaviour, ICounter
	{
		protected bool Shuffling;
		protected bool Trigger;
		protected bool AutoArm;
		protected bool Armed;
		
		/// <summary>
		/// The trigger for motion when AutoArm is false and trigger becomes true
		/// this group will issue motion.
		/// </summary>
		public List<TriggerFixture> TriggerFixtures;
		
		/// <summary>
		/// The number of moves per shuffle set.
		/// </summary>
		public int MovesPerShuffle = 1;
		
		/// <summary>
		/// Gets a list of all the cells that can shuffle.
		/// </summary>
		public List<SnakeCell> Shuffles { get; protected set; }

		/// <summary>
		/// The group of all view cells this snake can shuffle.
		/// </summary>
		public List<ViewCell> ViewCells { get; private set; }

		/// <summary>
		/// The border.
		/// </summary>
		protected CellBorder Border;
		
		/// <summary>
		/// A count of the last time this snake was shuffled.
		/// </summary>
		protected int MoveCounter;
		
		/// <summary>
		/// A parameter to smooth the duration of the shuffling action.
		/// </summary>
		private float ShuffleDuration = 1.0f;
		
		/// <summary>
		/// Initialize this snake,
		/// read how the snake is connected,
		/// search snake group before registering as a visual component.
		/// </summary>
		private void Start()
		{
			MoveCounter = 0;
			
			Shuffles = CreateOrderedList();
			ViewCells = new List<ViewCell>();
			foreach (SnakeCell sc in Shuffles)
			{
				ViewCell vc = sc.GetComponent<ViewCell>();
				if (vc != null)
				{
					ViewCells.Add(vc);
				}

				// Arm the tail according to the move counter
				if ( (MoveCounter + 1) >= MovesPerShuffle)
				{
					sc.Arm();
				}
				else
				{
					sc.Disarm();
				}
			}
			
			AutoArm = ( TriggerFixtures == null || TriggerFixtures.Count == 0);
			if (!AutoArm)
			{
				foreach (TriggerFixture t in TriggerFixtures)
				{
					t.OnDamage += HandleOnTriggerSignalled;
				}
			}
			
			Shuffling = false;
			Armed = false;
			
			Border = GetComponent<CellBorder>();
			
			ViewBoard.Instance.AttachSnakeGroup(this);
		}
		
		/// <summary>
		/// Initialize the group of snake cells as a list starting from the tail to the head.
		/// </summary>
		/// <returns>
		/// The ordered list.
		/// </returns>
		private List<SnakeCell> CreateOrderedList()
		{
			SnakeCell[] all = GetComponentsInChildren<SnakeCell>();
			HashSet<SnakeCell> candidateTails = new HashSet<SnakeCell>(all);

			// Any snake cell that is a candidate for a tail
			// cannot be referenced as an Next member of any other cell in all.
			for (int i=0; i<all.Length; i++)
			{
				SnakeCell c = all[i];
				if (c.Next != null)
				{
					candidateTails.Remove(c.Next);
				}
			}

			// Search any member of candidate tails
			SnakeCell tail = null;
			foreach (SnakeCell c in candidateTails)
			{
				tail = c;
				break;
			}

			// Iterate forwards until there is no next to search for
			List<SnakeCell> ordered = new List<SnakeCell>();
			while (tail != null)
			{
				ordered.Add(tail);
				tail = tail.Next;
			}

			return ordered;
		}

		/// <summary>
		/// Count the shuffling action on this move, and determines whether a snake will shuffle.
		/// Called from ViewBoard.
		/// </summary>
		public bool Count()
		{
			MoveCounter++;
			
			if (MoveCounter >= MovesPerShuffle)			
			{
				MoveCounter = 0;
				return true;
			}
			else
			{
				// Arm tails in the right order
				foreach (SnakeCell sc in Shuffles)
				{
					if ( (MoveCounter + 1) >= MovesPerShuffle)
					{
						sc.Arm();
					}
					else
					{
						sc.Disarm();
					}
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// The action is finished if all visual cells are shuffled, i.e. they are done in their current shuffling sequence.
		/// </summary>
		public bool ActionFinished()
		{
			return !Trigger && !Shuffling;
		}

		/// <summary>
		/// Trivial drag action
		/// </summary>
		public void BeginDragAction()
		{
			
		}

		/// <summary>
		/// Callback listener for when external signals are sent.
		/// </summary>
		private void HandleOnTriggerSignalled()
		{
			Armed = true;
		}				
		
		/// <summary>
		/// Issue the instruction to begin shuffling the snake across its path.
		/// </summary>
		/// <param name='duration'>
		/// Duration to slide one snake node to the next.
		/// </param>
		public void BeginShuffle(float duration)
		{
			ShuffleDuration = duration;
			
			if (AutoArm || Armed)
			{
				Trigger = true;
				Armed = false;

				if (GetComponent<AudioSource>() != null)
				{
					GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.95f, 1.05f);
					GetComponent<AudioSource>().Play();
				}
			}
		}

		private void Update()
		{
			// Wait until the shuffle is complete then signal all observing fixtures.
			if (Shuffling)
			{
				bool isAnyShuffling = false;
				foreach (SnakeCell sc in Shuffles)
				{
					if (sc.Shuffling)
					{
						isAnyShuffling = true;
						break;
					}
				}
				
				if (!isAnyShuffling)
				{
					foreach (SnakeCell sc in Shuffles)
					{
						sc.EndShuffle();
					}

					foreach (SnakeCell sc in Shuffles)
					{
						sc.FinalizeShuffle();

						// Re-arm the snake according to the move counter
						if ( (MoveCounter + 1) >= MovesPerShuffle)
						{
							sc.Arm();
						}
						else
						{
							sc.Disarm();
						}
					}

					// Recompute on board
					ViewBoard.Instance.SetConnectivityDirty();
					
					Shuffling = false;
					
					if (Border != null)
					{
						Border.GetComponent<Renderer>().enabled = true;
					}
				}
			}

			if (!Shuffling)
			{
				if (Trigger)
				{
					// Necessary to ensure all border segments
					// are not in a shuffling state on the first
					// frame that this group becomes active.
					foreach (SnakeCell sc in Shuffles)
					{
						if (sc.Shuffling)
						{
							return;
						}
					}
					
					foreach (SnakeCell sc in Shuffles)
					{
						sc.BeginShuffle(ShuffleDuration);
					}
					
					Shuffling = true;
					Trigger = false;

					if (Border != null)
					{
						Border.GetComponent<Renderer>().enabled = false;
					}
				}
			}
		}


		/// <summary>
		/// Show gizmos used for diagnostics.
		/// </summary>	
		public virtual void OnDrawGizmos()
		{
			Gizmos.color = Color.blue;
			if (TriggerFixtures != null)
			{
				foreach (TriggerFixture tf in TriggerFixtures)
				{
					Gizmos.DrawLine(this.transform.position, tf.transform.position);
				}
			}
		}
	}
}
