using UnityEngine;

namespace Bejeweled.Events
{
	// Sent when the constellations tab begins to slide open.
	public class ConstellationsTabSlidingBegin
	{
		public GameObject constellationsObject;
	}
}
