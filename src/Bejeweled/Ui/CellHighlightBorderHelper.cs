using System.Collections.Generic;
using UnityEngine;
using CellPosition = Bejeweled.Ui.DialogSequence.DialogElement.CellPosition;

namespace Bejeweled.Ui
{
	// The border of one highlighted cell: an edge shows on each side whose neighbour is not highlighted.
	public class CellHighlightBorderHelper : MonoBehaviour
	{
		public GameObject Top;
		public GameObject Bottom;
		public GameObject Left;
		public GameObject Right;

		// Whether any edge shows.
		public bool Initialize(int x, int y, List<CellPosition> cells, bool show)
		{
			bool any = false;
			any |= Edge(Top, x, y - 1, cells, show);
			any |= Edge(Bottom, x, y + 1, cells, show);
			any |= Edge(Left, x - 1, y, cells, show);
			any |= Edge(Right, x + 1, y, cells, show);
			return any;
		}

		static bool Edge(GameObject edge, int x, int y, List<CellPosition> cells, bool show)
		{
			bool shown = show && !cells.Exists(c => c.x == x && c.y == y);
			edge.SetActive(shown);
			return shown;
		}
	}
}
