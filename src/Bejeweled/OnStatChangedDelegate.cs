namespace Bejeweled
{
	public delegate void OnStatChangedDelegate(Content.IStatistic stat, int value);
}
