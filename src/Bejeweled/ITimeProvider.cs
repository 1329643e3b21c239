/*
 * Exposes a game-time change event and the frame time still remaining.
 */
namespace Bejeweled
{
	public interface ITimeProvider
	{
		event OnGameTimeChangedDelegate OnGameTimeChanged;
		float FrameTimeRemaining { get; }
	}
}
