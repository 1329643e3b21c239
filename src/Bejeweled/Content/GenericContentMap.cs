using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// The base of the generated content maps. A map names its list asset in a private static
	/// ResourceFile field and declares a private readonly field for each item it names: an
	/// underscore and the item's name (two underscores where the name starts with a digit).
	/// The first use loads the list and fills those fields from it.
	/// </summary>
	public abstract class GenericContentMap<TMap, TList, TItem>
		where TMap : GenericContentMap<TMap, TList, TItem>, new()
		where TList : ScriptableObject, IContentList<TItem>
		where TItem : ScriptableObject
	{
		static TMap _instance;

		TList TheList;
		Dictionary<string, TItem> ItemsByKey;

		public static TMap Instance
		{
			get
			{
				// Loaded again once its list has been destroyed (unloaded with the rest of the content).
				if (_instance == null || (!ReferenceEquals(_instance.TheList, null) && _instance.TheList == null))
				{
					_instance = Load();
				}
				return _instance;
			}
		}

		public static TList All
		{
			get { return Instance.TheList; }
		}

		/// <summary>
		/// The item with this key (its Key() where it is a content item, else its name), or null.
		/// </summary>
		public static TItem FromKey(string key)
		{
			TItem item;
			if (key != null && Instance.ItemsByKey.TryGetValue(key, out item))
			{
				return item;
			}
			return null;
		}

		static TMap Load()
		{
			var resourceFile = (string)typeof(TMap).GetField("ResourceFile", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);

			var map = new TMap();
			map.TheList = Resources.Load<TList>(resourceFile);
			map.ItemsByKey = new Dictionary<string, TItem>();
			if (map.TheList == null)
			{
				Debug.LogError(typeof(TMap).Name + ": content list " + resourceFile + " not found");
				return map;
			}

			var itemsByField = new Dictionary<string, TItem>();
			foreach (var item in map.TheList.Items())
			{
				var contentItem = item as IContentItem;
				map.ItemsByKey[contentItem != null ? contentItem.Key() : item.name] = item;
				itemsByField[FieldName(item.name)] = item;
			}

			foreach (var field in typeof(TMap).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				if (field.FieldType != typeof(TItem))
				{
					continue;
				}
				TItem item;
				if (itemsByField.TryGetValue(field.Name, out item))
				{
					field.SetValue(map, item);
				}
				else
				{
					Debug.LogError(typeof(TMap).Name + ": " + resourceFile + " has no item for " + field.Name);
				}
			}
			return map;
		}

		// The field the code generator made for an item of this name.
		static string FieldName(string itemName)
		{
			return itemName.Length > 0 && char.IsDigit(itemName[0]) ? "__" + itemName : "_" + itemName;
		}
	}
}
