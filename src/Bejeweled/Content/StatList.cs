/*
 * Holds the statistics as a list asset; Items() returns that same list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	public class StatList : ScriptableObject, IContentList<StatDescription>
	{
		public List<StatDescription> AllItems;

		public List<StatDescription> Items()
		{
			return AllItems;
		}
	}
}
