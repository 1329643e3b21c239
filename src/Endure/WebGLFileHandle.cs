/*
 * Stores file texts in a dictionary keyed by path, so WriteAllText replaces any earlier text and
 * ReadAllText returns it unchanged.
 */
using System.Collections.Generic;

namespace Endure
{
    /// <summary>
    /// Keeps file texts in memory instead of writing them to disk.
    /// </summary>
    public class WebGLFileHandle : IFile
    {
        Dictionary<string, string> _texts = new Dictionary<string,string>();

        public WebGLFileHandle()
        {}

        public virtual string ReadAllText(string path)
        {
            // An unknown path gives null rather than an error.
            var result = (string) null;

            if (_texts.ContainsKey(path))
                result = _texts[path];

            return result;
        }

        public virtual void WriteAllText(string path, string text)
        {
            _texts[path] = text;
        }
    }
}
