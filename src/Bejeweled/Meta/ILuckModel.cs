using UnityEngine;

namespace Bejeweled.Meta
{
	public interface ILuckModel
	{
		/// <summary>
		/// The player's luck value. Gets and sets the synced luck value.
		/// </summary>
		ILuckValue Luck { get; }
	}
}
