namespace Bejeweled.FUE
{
	using UnityEngine;
	/// <summary>
	/// Should be created by teh BlockingController and registered with the blocking controller when the Blocking controller is created
	/// 
	/// Should not inlude "OnSceneAdded" and "OnSceneRemoved" methods, since while in general this should be an attached scene component
	/// its ok if they're globally instantiated object - saves some GC. Also probably easier to do Singleton instantiation here.
	/// </summary>
	public interface IFUEController
	{
		/// <summary>
		/// Returns if there's a FUE we should show based on our own internal logic
		/// as well as the fue triggers passed in
		/// </summary>
		bool ShouldShowFUE(FUETrigger[] fueTriggers);

		/// <summary>
		/// Returns if there's a FUEButton we should show based on our own internal logic
		/// as well as the fue triggers passed in
		/// </summary>
		bool ShouldShowButtonFUE(FUETrigger[] fueTriggers);

		/// <summary>
		/// called by the BlockingController to show the fue or not
		/// </summary>
		bool ShowFUE(FUETrigger[] fueTriggers);

		/// <summary>
		/// called by the BlockingController to show the buttonFue or not
		/// </summary>
		bool ShowButtonFUE(FUETrigger[] fueTriggers);
	}
}
