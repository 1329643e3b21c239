using System;

using Bejeweled.Content;
using UnityEngine;

namespace Bejeweled.Common
{
	/// <summary>
	/// Use this interface to specify an object that contains a countdown and should be displayed
	/// </summary>
	public interface ICountdownProvider 
	{
		/// <summary>
		/// Should be implemented to display the timespan that should be displayed
		/// </summary>
		TimeSpan GetTimeRemaining();
		/// <summary>
		/// Should be implemented by objects to can choose whether they should display both
		/// hours and seconds (6 of max hours display in days) or just display days and minutes. Example of classes that would
		/// implement this would be the unlockable timer since people don't typically care about minutes/seconds in 4+ days.
		/// Return true if you want both hours and seconds to be shown, in the case of timedisplay showing two units of equal value
		/// </summary>
		bool ShouldOverrideDisplayToUseHours();
	}
}
