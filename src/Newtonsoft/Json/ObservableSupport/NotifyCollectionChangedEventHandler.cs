namespace Newtonsoft.Json.ObservableSupport
{
    /// <summary>
    /// A signature for custom <see cref="INotifyCollectionChanged"/> implementations.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
