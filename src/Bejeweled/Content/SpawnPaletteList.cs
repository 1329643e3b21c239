/*
 * Holds the spawn palettes as a list asset; Items() returns that same list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	public class SpawnPaletteList : ScriptableObject, IContentList<SpawnPalette>
	{
		public List<SpawnPalette> AllItems;

		public List<SpawnPalette> Items()
		{
			return AllItems;
		}
	}
}
