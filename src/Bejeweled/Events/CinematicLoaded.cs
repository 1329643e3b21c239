/*
 * An empty event class; its type alone is the message it sends.
 */
namespace Bejeweled.Events
{
	public class CinematicLoaded
	{
	}
}
