/*
 * Starts a timeout measured in whole seconds and reports whether it has passed; IHttp's timer
 * overloads take one.
 */
namespace LanroNix.Utilities
{
    public interface ITimer
    {
        void Start(int timeoutSeconds);

        bool TimeoutExceeded();
    }
}
