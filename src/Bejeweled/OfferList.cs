/*
 * Holds the serialized list of every offer that the OfferDescription content map is built over.
 */
using System.Collections.Generic;
using Bejeweled.Content;
using UnityEngine;

namespace Bejeweled
{
	public class OfferList : ScriptableObject, IContentList<OfferDescription>
	{
		public List<OfferDescription> AllItems;

		public List<OfferDescription> Items()
		{
			return AllItems;
		}
	}
}
