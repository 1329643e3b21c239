/*
 * ToJsonDictionary reads an object's public instance fields, then its properties, and ToJsonValue
 * recurses into each value, so nested objects and collections become dictionaries and lists all
 * the way down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Assets.Scripts.AutomationServer
{
	// Turns a reply object into nested dictionaries and lists (its public fields and properties by
	// name), which the JSON wrapper writes out as they are.
	public static class AutomationObjectParser
	{
		public static IDictionary<string, object> ToJsonDictionary(object obj)
		{
			var dictionary = new Dictionary<string, object>();
			Type type = obj.GetType();
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				dictionary[field.Name] = ToJsonValue(field.GetValue(obj));
			}
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				// Indexers are skipped, since GetValue without index arguments cannot read them.
				if (property.CanRead && property.GetIndexParameters().Length == 0)
				{
					dictionary[property.Name] = ToJsonValue(property.GetValue(obj, null));
				}
			}
			return dictionary;
		}

		private static object ToJsonValue(object value)
		{
			// The order of checks matters: a string is also IEnumerable of chars, so it must be
			// caught here before the collection case.
			if (value == null || value is string || value.GetType().IsPrimitive)
			{
				return value;
			}
			// An enum becomes its name, e.g. AutomationRequestType.Tap gives "Tap".
			if (value is Enum)
			{
				return value.ToString();
			}
			// A dictionary is enumerable too, so it becomes a list of its key/value pairs, each
			// described by its public properties.
			var items = value as IEnumerable;
			if (items != null)
			{
				var list = new List<object>();
				foreach (object item in items)
				{
					list.Add(ToJsonValue(item));
				}
				return list;
			}
			return ToJsonDictionary(value);
		}
	}
}
