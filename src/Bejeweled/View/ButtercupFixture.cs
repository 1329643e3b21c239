using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The view of a buttercup fixture (its smallest form: the directions it captures in, which the
	/// model's capture transitions name).
	/// </summary>
	public class ButtercupFixture : ViewFixture
	{
		public enum CaptureDirection
		{
			Up,
			Right,
			Down,
			Left,
		}
	}
}
