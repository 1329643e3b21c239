namespace Bejeweled
{
	public delegate void OnHeartbeatPerSecondDelegate();
}
