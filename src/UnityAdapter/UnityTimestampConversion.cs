namespace UnityAdapter
{
	// The timestamp adapters the editor adapter names (as aliases only, none of their members is used).
	public static class UnityTimestampConversion
	{
		public class DateTimeMillisecondTypesAdapter { }
		public class DateTimeTypesAdapter { }
		public class TimestampTypesAdapter { }
	}
}
