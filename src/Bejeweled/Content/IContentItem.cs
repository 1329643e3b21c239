namespace Bejeweled.Content
{
    /// <summary>
    ///   Base level content item type. This is the minimum interface all content stored in the DataStore must implement.
    ///   Basically this just ensures that the content item has a key associated with it.
    /// </summary>
    public interface IContentItem
    {
        string Key();
    }
}
