/*
 * Exposes one event, OnHeartbeatPerSecond, for code that needs a periodic tick.
 */
using Bejeweled.View;

namespace Bejeweled
{
	public interface IHeartbeatProvider
	{
		event OnHeartbeatPerSecondDelegate OnHeartbeatPerSecond;
	}
}
