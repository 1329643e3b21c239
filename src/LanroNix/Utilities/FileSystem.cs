/*
 * Wraps file-system access behind one interface. It covers existence checks, text and binary reads
 * and writes, copy, move, delete, read-only flags, directory listing and creation, text readers
 * and writers, and last-access time. Paths are plain strings, and GetFiles takes the standard
 * System.IO SearchOption.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LanroNix.Utilities
{
    public interface FileSystem
    {
        bool FileExists(string path);

        string LoadFile(string path);

        byte[] LoadFileBinary(string path);

        void SetIsReadOnly(string path, bool isReadOnly);

        void WriteAllTextToFile(string path, string contents);

        void WriteAllBytesToFile(string path, byte[] data);

        /// <summary>
        /// CopyFile has an overwrite flag; Move has none.
        /// </summary>
        void CopyFile(string fromPath, string toPath, bool overwrite);

        void Move(string fromPath, string toPath);

        bool DirectoryExists(string path);

        void CreateDirectory(string path);

        void DeleteFile(string path);

        IEnumerable<string> EnumerateFiles(string path);

        string[] GetDirectories(string path);

        string[] GetFiles(string path, string searchPattern, SearchOption searchOptions);

        string GetDirectoryForFile(string path);

        TextReader CreateFileReader(string path);

        TextWriter CreateFileWriter(string path);

        DateTime GetLastAccessTime(string path);
    }
}
