using UnityEngine;

namespace Bejeweled.impl
{
	// The heartbeat: a beat for each second of game time, on the frame loop.
	public class Heartbeat : MonoBehaviour, IHeartbeatProvider
	{
		public event OnHeartbeatPerSecondDelegate OnHeartbeatPerSecond;

		private void Awake()
		{
			InvokeRepeating("Beat", 1f, 1f);
		}

		private void Beat()
		{
			if (OnHeartbeatPerSecond != null) {
				OnHeartbeatPerSecond();
			}
		}
	}
}
