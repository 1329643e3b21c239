/*
 * Logging contract for Endure code with four levels, each of which takes only a message string.
 */
namespace Endure
{
    public interface EndureLogger
    {
        void Verbose(string message);

        void Debug(string message);

        void Info(string message);

        void Error(string message);
    }
}
