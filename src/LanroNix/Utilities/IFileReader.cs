/*
 * Returns a file's contents as a string, given the file name.
 */
namespace LanroNix.Utilities
{
    public interface IFileReader
    {
        string ReadFile(string fileName);
    }
}
