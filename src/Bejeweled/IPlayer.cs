/*
 * Groups a player's identity, metagame progression and saved profile behind one interface.
 */
using Bejeweled.Identity;

namespace Bejeweled
{
	public interface IPlayer
	{
		IIdentity Identity { get; }
		IMetagame Metagame { get; }
		IPlayerProfile Profile { get; }
	}
}
