/*
 * Holds the crafting recipes as a list asset; Items() returns that same list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	public class RecipeBook : ScriptableObject, IContentList<RecipeDescription>
	{
		public List<RecipeDescription> AllItems;

		public List<RecipeDescription> Items()
		{
			return AllItems;
		}
	}
}
