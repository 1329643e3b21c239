/*
 * Lets a collection raise CollectionChanged when its items change.
 */
namespace Newtonsoft.Json.ObservableSupport
{

    public interface INotifyCollectionChanged
    {
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }
}
