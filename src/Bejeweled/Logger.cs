using System.Collections.Generic;

namespace Bejeweled
{
	/// <summary>
	/// The log's formats: the style the lines of each source are shown in.
	/// </summary>
	public static class Logger
	{
		public enum FormatStyle
		{
			Blue,
			DarkBlue,
			Green
		}

		static readonly Dictionary<string, FormatStyle> Formats = new Dictionary<string, FormatStyle>();

		public static void SetFormat(string source, FormatStyle style)
		{
			Formats[source] = style;
		}
	}
}
