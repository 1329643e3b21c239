/*
 * Gives access to craft labs by index, the count unlocked, and a free lab.
 */
namespace Bejeweled.Crafting
{
	using Bejeweled.Content;
	using UnityEngine;

	public interface ICraftLabs
	{
		event OnCraftDelegate OnCraftRedeemed;
		event OnCraftDelegate OnCraftFinished;
		event OnCraftDelegate OnCraftStarted;
		
		int UnlockedLabCount();
		
		ICraftLab GetLab(int index);
		
		ICraftLab FindFreeLab();
	}
}
