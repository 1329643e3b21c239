/*
 * Descriptor list asset: Items hands out the AllItems list itself, unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	public class DescriptorList : ScriptableObject, IContentList<Descriptor>
	{
		public List<Descriptor> AllItems;

		public List<Descriptor> Items()
		{
			return AllItems;
		}
	}
}
