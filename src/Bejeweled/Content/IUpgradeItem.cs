namespace Bejeweled.Content
{
	/// <summary>
	/// An item whose level the player raises (IPlayerInventory.Upgrade).
	/// </summary>
	public interface IUpgradeItem : IContentItem
	{
	}
}
