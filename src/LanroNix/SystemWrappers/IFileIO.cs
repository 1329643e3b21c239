/*
 * Reads or writes a whole file as a string. Note that WriteAll takes the content before the path.
 */
namespace LanroNix.SystemWrappers
{
    public interface IFileIO
    {
        string ReadAll(string filePath);

        void WriteAll(string content, string filePath);
    }
}
