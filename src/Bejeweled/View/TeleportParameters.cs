using System;

namespace Bejeweled.View
{
	/// <summary>
	/// How a swap between teleport-linked cells is shown: it lasts Duration seconds.
	/// </summary>
	[Serializable]
	public class TeleportParameters
	{
		public float Duration = 0.5f;
	}
}
