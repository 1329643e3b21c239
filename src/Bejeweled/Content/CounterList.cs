/*
 * Counter list asset: Items hands out the AllItems list itself, not a copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	public class CounterList : ScriptableObject, IContentList<CounterDescription>
	{
		public List<CounterDescription> AllItems;

		public List<CounterDescription> Items()
		{
			return AllItems;
		}
	}
}
