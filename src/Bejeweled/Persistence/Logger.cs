/*
 * Satisfies EndureLogger with four methods that discard every message.
 */
using Endure;

namespace Bejeweled.Persistence {
	public class Logger : EndureLogger {

		public Logger() {
		}
		public void Verbose(string message) {}
		public void Debug(string message) {}
		public void Info(string message) {}
		public void Error(string message) {}
	}
}
