using System;
using UnityEngine;

namespace Bejeweled.Ui
{
	// The tooltip of an icon: tells its listeners when it shows.
	public class TooltipHelper : MonoBehaviour
	{
		public event Action tooltipShown;
	}
}
