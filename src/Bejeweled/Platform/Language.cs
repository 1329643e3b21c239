/*
 * The languages the game's texts are shown in: those its string table holds.
 */
namespace Bejeweled.Platform
{
	public enum Language
	{
		English,
	}
}
