/*
 * Achievement list asset: Items hands out the AllItems list itself, not a copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	public class AchievementList : ScriptableObject, IContentList<AchievementDescription>
	{
		public List<AchievementDescription> AllItems;

		public List<AchievementDescription> Items()
		{
			return AllItems;
		}
	}
}
