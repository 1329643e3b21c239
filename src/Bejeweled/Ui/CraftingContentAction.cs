/*
 * Callback type that receives the crafting content panel an action applies to.
 */
namespace Bejeweled.Ui
{
    public delegate void CraftingContentAction(ICraftingContent content);
}
