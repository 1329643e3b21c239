/*
 * The device the game runs on, as this machine is one: a desktop, so high performance caps; it has
 * no touch screen, and its frame loop runs at a fixed step whatever the frame-rate mode.
 */
using UnityEngine;

namespace Bejeweled.Platform
{
	public class HardwareDevice : IHardwareDevice
	{
		// The tiers under the device's own name, as callers compare them (HardwareDevice.DeviceCaps.High).
		public static class DeviceCaps
		{
			public const Platform.DeviceCaps Low = Platform.DeviceCaps.Low;
			public const Platform.DeviceCaps Medium = Platform.DeviceCaps.Medium;
			public const Platform.DeviceCaps High = Platform.DeviceCaps.High;
		}

		public Platform.DeviceCaps PerfCaps { get; set; } = Platform.DeviceCaps.High;

		public Vector3[] GetTouches() { return new Vector3[0]; }

		public void SetHiFramerateMode(bool highFramerate) { }
	}
}
