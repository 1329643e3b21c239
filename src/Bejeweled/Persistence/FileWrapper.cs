using System.IO;

namespace Bejeweled.Persistence {
	/// <summary>
	/// Whole-file text reads and writes on the device's file system.
	/// </summary>
	public class FileWrapper : Endure.IFile {
		public string ReadAllText(string path) {
			return File.ReadAllText(path);
		}

		public void WriteAllText(string path, string text) {
			File.WriteAllText(path, text);
		}
	}
}
