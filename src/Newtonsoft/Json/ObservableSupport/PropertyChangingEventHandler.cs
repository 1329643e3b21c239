namespace Newtonsoft.Json.ObservableSupport
{
    /// <summary>
    /// A signature for custom <see cref="INotifyPropertyChanging"/> implementations.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs e);
}
