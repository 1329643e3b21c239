using System;
using System.Collections.Generic;
using System.Globalization;

namespace Bejeweled
{
	/// <summary>
	/// Small helpers shared by the game's code.
	/// </summary>
	public static class BejUtil
	{
		/// <summary>
		/// A UTC time written with DateTime.ToString(), or the default value when it does not parse.
		/// </summary>
		public static DateTime TryParseStringAsDateTime(string value, DateTime defaultValue)
		{
			DateTime result;
			return DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out result) ? result : defaultValue;
		}

		/// <summary>
		/// A new dictionary of the same type with the same entries.
		/// </summary>
		public static TDict ClonePersistableDictionary<TDict, TVal>(TDict source) where TDict : PersistableDictionary<TVal>, new()
		{
			TDict clone = new TDict();
			foreach (KeyValuePair<string, TVal> entry in source)
			{
				clone[entry.Key] = entry.Value;
			}
			return clone;
		}

		/// <summary>
		/// The text without the line break at its end.
		/// </summary>
		public static string chomp(string value)
		{
			return value.TrimEnd('\r', '\n');
		}
	}
}
