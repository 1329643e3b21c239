namespace Bejeweled
{
	public delegate void OnLivesUpdatedDelegate(int newLifeCount);
}
