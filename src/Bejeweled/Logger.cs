using System.Collections.Generic;

namespace Bejeweled
{
	/// <summary>
	/// The style each category's log lines are shown in.
	/// </summary>
	public static class Logger
	{
		public enum FormatStyle
		{
			Blue,
			DarkBlue,
			Green
		}

		private static readonly Dictionary<string, FormatStyle> formats = new Dictionary<string, FormatStyle>();

		public static void SetFormat(string category, FormatStyle style)
		{
			formats[category] = style;
		}
	}
}
