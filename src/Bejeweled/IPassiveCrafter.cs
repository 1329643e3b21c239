/*
 * Converts between board descriptors, spawnable pieces and inventory items, and queues pieces to
 * spawn. It answers recipe questions about collected, required and missing ingredients. The
 * ingredient maps pair each inventory item with a quantity.
 */
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Crafting;
using Bejeweled.Model;

namespace Bejeweled
{
	public interface IPassiveCrafter
	{
		ISpawnablePiece ToPiece(Descriptor d);
		ISpawnablePiece ToPiece(IInventoryItem d);
		IInventoryItem ToInventory(Descriptor d);
		Descriptor ToDescriptor(ISpawnablePiece p);
		Descriptor ToDescriptor(IInventoryItem i);
		void EnqueueSpawns(IEnumerable<ISpawnablePiece> spawns);
		IEnumerable<IInventoryItem> CollectedIngredients();
		bool CanCraft(RecipeDescription recipe);
		bool ShouldShowCraftingUI();
		Dictionary<IInventoryItem, int> MissingCraftIngredients(RecipeDescription recipe);
		Dictionary<IInventoryItem, int> RequiredIngredients(RecipeDescription recipe);
	}
}
