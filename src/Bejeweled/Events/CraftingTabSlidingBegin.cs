/*
 * Event payload carrying the crafting GameObject whose tab has begun sliding.
 */
using UnityEngine;

namespace Bejeweled.Events{
	public class CraftingTabSlidingBegin{
		public GameObject craftingObject;
		
		public CraftingTabSlidingBegin(GameObject g){
			craftingObject = g;
		}
	}
}
