/*
 * Holds the spawn palette sequences as a list asset; Items() returns that same list, not a copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	public class SpawnPaletteSequenceList : ScriptableObject, IContentList<SpawnPaletteSequence>
	{
		public List<SpawnPaletteSequence> AllItems;

		public List<SpawnPaletteSequence> Items()
		{
			return AllItems;
		}
	}
}
