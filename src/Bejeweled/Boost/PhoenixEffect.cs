using Bejeweled.Model;
using Bejeweled.View;
using Bejeweled.Content;
using UnityEngine.Serialization;
using UnityEngine;
using UnityEngine.UI;

namespace Bejeweled.Boost
{
	/// <summary>
	/// The boost effect for the Phoenix boost.  Consumes single upgradeable gems to promote them to uber gem.
	/// </summary>
	public class PhoenixEffect : BoostEffect
	{
        public GameObject Prefab;
		public int GemsToPromote = 4;

		public override int ActiveCellsRequired()
		{
			return 1;
		}

		public override void InvokeActive(ViewBoard board, ViewCell[] cells)
		{
			board.BoardPhoenixCommand(GemsToPromote);
			board.UberGemUsed = true;
		}

        public override bool CanAct(ViewBoard board, ViewCell[] cells)
        {
            var uberGemUsed = board.UberGemUsed;

            return base.CanAct(board, cells) && !uberGemUsed;
        }
	}
}
