using System;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	///   Temporal Item is a content type that can be unlocked for a certain period of time.
	/// </summary>
	public interface ITemporalItem : IContentItem, IIconItem
	{
		/// <summary>
		///   The amount of time the item should be unlocked. This can be adjust on a per application basis.
		/// </summary>
		TimeSpan DefaultInitialDuration();
		/// <summary>
		///	 The amount of timed the item would be unlocked if given a flat value of gems
		///	 </summary>
		int NormalizedValuePerHour();
		/// <summary>
		///	Who is this temporal item? Should not be localized.
		///	</summary>
		string Name();
	}
}
