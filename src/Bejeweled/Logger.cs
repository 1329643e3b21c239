namespace Bejeweled
{
	/// <summary>
	/// The style each category's log lines are shown in; the console here shows them plain.
	/// </summary>
	public static class Logger
	{
		public enum FormatStyle
		{
			Blue,
			DarkBlue,
			Green
		}

		public static void SetFormat(string category, FormatStyle style)
		{
		}
	}
}
