using UnityEngine;

namespace Bejeweled.Meta
{
	public interface ILuckValue
	{
		/// <summary>
		/// The player's luck. Higher is generally better. A starting value is 500.
		/// </summary>
		float PlayerLuck { get; set; }
	}


	/// <summary>
	/// Any object that needs to affect the player's luck should implement this interface.
	/// </summary>
	public interface ILuckModifier
	{
		/// <summary>
		/// Disable this modifier.
		/// </summary>
		void Disable();

		/// <summary>
		/// Get's the luck value that it would be currently changing (or would change.)
		/// </summary>
		ILuckValue GetLuckValue();
	}
}
