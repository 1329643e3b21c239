using System;
using System.Collections.Generic;
using System.Globalization;

namespace Bejeweled
{
	/// <summary>
	/// Small helpers for the saved data.
	/// </summary>
	public static class BejUtil
	{
		/// <summary>
		/// The date and time the string holds, or the default where it holds none.
		/// </summary>
		public static DateTime TryParseStringAsDateTime(string value, DateTime defaultValue)
		{
			DateTime result;
			return DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out result) ? result : defaultValue;
		}

		/// <summary>
		/// A new dictionary of the same type holding the same entries.
		/// </summary>
		public static TDict ClonePersistableDictionary<TDict, TVal>(TDict source) where TDict : PersistableDictionary<TVal>, new()
		{
			TDict clone = new TDict();
			foreach (KeyValuePair<string, TVal> kvp in source)
			{
				clone[kvp.Key] = kvp.Value;
			}
			return clone;
		}
	}
}
