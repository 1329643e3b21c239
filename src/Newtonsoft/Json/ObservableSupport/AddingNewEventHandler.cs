namespace Newtonsoft.Json.ObservableSupport
{
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void AddingNewEventHandler(object sender, AddingNewEventArgs e);
}
