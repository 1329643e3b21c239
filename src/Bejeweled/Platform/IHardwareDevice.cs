/*
 * Defines three ordered performance tiers and a device contract for those tiers, touch positions
 * and high frame-rate switching.
 */
using UnityEngine;

namespace Bejeweled.Platform {
	public enum DeviceCaps {
		Low = 0,
		Medium = 1,
		High = 2,
	}
	
	public interface IHardwareDevice {

		/// <summary>
		/// ''Global'' hardware capabilities settings
		/// </summary>
		DeviceCaps PerfCaps { get; set; }	

		Vector3[] GetTouches();
		void SetHiFramerateMode( bool highFramerate );
	}
}
