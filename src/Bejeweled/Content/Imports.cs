// The namespace that IGameStateProvider and ICrafter import; none of its types is left in src/.
namespace Bejeweled.Content.Imports
{
}
