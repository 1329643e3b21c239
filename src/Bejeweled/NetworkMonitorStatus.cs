/*
 * Kinds of network connection, including unknown and none.
 */
namespace Bejeweled
{
    public enum NetworkMonitorStatus
    {
        Unknown,
        Wifi,
        Data3G,
        None,
    }
}
