/*
 * Names the render layers that view objects can target, from background through board and gems to
 * effects and foreground.
 */
namespace Bejeweled.View
{
	public enum RenderLayerTarget
	{
		Default,
		Background,
		BoardBackground,
		Board,
		BoardForeground,
		FixtureForeground,
		GemBackground,
		Gem,
		GemForeground,
		Effect,
		Foreground
	}
}
