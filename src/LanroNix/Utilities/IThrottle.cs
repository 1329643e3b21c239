/*
 * Gives a double sampling value for a key and reports whether the throttle is initialized.
 */
namespace LanroNix.Utilities
{
    public interface IThrottle
    {
        bool IsInitialized();

        double GetSamplingValueFor(string key);
    }
}
