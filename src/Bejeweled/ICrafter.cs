/*
 * Exposes the player's inventory and the craft labs through one object, each by its own accessor.
 */
using Bejeweled.Content.Imports;
using Bejeweled.Crafting;

namespace Bejeweled
{
    /// <summary>
    /// Interface for interacting with the crafting system.
    /// </summary>
    public interface ICrafter
    {
        IPlayerInventory PlayerInventory();
        ICraftLabs CraftingLabs();
    }
}
