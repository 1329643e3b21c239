/*
 * Event payload reporting that the crafting tab finished sliding and whether it now shows.
 */
using Bejeweled.Content;
using UnityEngine;

namespace Bejeweled.Events{
	public class CraftingTabSlidingComplete{
		public readonly bool isShowing;
		public CraftingTabSlidingComplete( bool showing){
			isShowing = showing;
		}
	}
}
