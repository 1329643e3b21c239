using System;
using System.Globalization;
using System.Reflection;

/// <summary>
/// Sets a tunable's value on a game object: the path names the fields to follow from the object, the
/// last one taking the value (converted to its type) that the provider has for the key.
/// </summary>
public static class SSTReflectionUtil
{
	public static void SetPathThroughObject(IValueProvider valueProvider, string key, string[] path, object target)
	{
		for (int i = 0; target != null && i < path.Length && valueProvider.HasKey(key); i++)
		{
			FieldInfo field = target.GetType().GetField(path[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (field == null)
			{
				return;
			}
			if (i < path.Length - 1)
			{
				target = field.GetValue(target);
			}
			else
			{
				field.SetValue(target, Convert.ChangeType(valueProvider.GetStringProperty(key, null), field.FieldType, CultureInfo.InvariantCulture));
			}
		}
	}
}
