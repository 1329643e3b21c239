// Stand-in for Unity's Debug (UnityEngine): the log goes to standard output, errors prefixed
// "Error: " and warnings "Warning: ".
using System;

namespace UnityEngine
{
	public class Debug
	{
		private static void Write(string prefix, object message)
		{
			Console.Out.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
		}

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Error: ", exception); }
	}
}
