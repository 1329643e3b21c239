namespace Bejeweled
{
	public delegate void OnCounterChangeDelegate(int profileValue, int appSessionValue, int gameSessionValue);
}
