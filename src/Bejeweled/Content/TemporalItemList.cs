/*
 * Holds the timed items as a list asset; Items() returns that same list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	public class TemporalItemList : ScriptableObject, IContentList<TemporalItem>
	{
		public List<TemporalItem> AllItems;

		public List<TemporalItem> Items()
		{
			return AllItems;
		}
	}
}
