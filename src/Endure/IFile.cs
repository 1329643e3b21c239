/*
 * Reads and writes whole text files by path, so Endure code reaches the file system only through
 * this interface.
 */
namespace Endure
{
    public interface IFile
    {
        void WriteAllText(string path, string text);

        string ReadAllText(string path);
    }
}
