using Bejeweled.Model;
using Bejeweled.View;
using Bejeweled.Content;
using UnityEngine.Serialization;
using UnityEngine;

namespace Bejeweled.Boost
{
	public class TidalWaveEffect : BoostEffect
	{

		public override int ActiveCellsRequired()
		{
			return 1;
		}


		/// <summary>
		/// Invoke the boost
		/// </summary>
		/// <param name="cells">Cells.</param>
		public override void InvokeActive(ViewBoard board, ViewCell[] cells)
		{
			board.ReverseShuffleDirectionCommand();
		}

		public override bool CanAct(ViewBoard board, ViewCell[] cells)
		{
			//check shuffle layers, if we find one with enough nodes then it's enabled
			var layers = board.Model.GetAllShuffleMovementLayers();
			var enabled = false;
			if (layers == null)
			{
				return false;
			}

			foreach (var layer in layers)
			{
				var shuffleGroups = board.Model.GetShuffleGroups(layer);
				if (shuffleGroups != null)
				{
					foreach (var shuffleGroup in board.Model.GetShuffleGroups(layer))
					{
						if (shuffleGroup.Nodes.Count > 1)
						{
							// HACK: This may not scale to many twins
							if( shuffleGroup.Nodes[0].Next.Next == shuffleGroup.Nodes[0] )
							{
								return false;
							}

							enabled = true;
						}
					}
				}
			}

			return base.CanAct(board, cells) && enabled;
		}

	}
}
