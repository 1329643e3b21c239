/*
 * Three-level logger for Debug, Warning and Error messages.
 */
namespace LanroNix.Utilities
{
    public interface ILog
    {
        void Debug(string message);

        void Warning(string message);

        void Error(string message);
    }
}
