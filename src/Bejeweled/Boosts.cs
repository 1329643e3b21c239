/*
 * Content map of boosts, loaded from the AllBoosts_List resource, looked up by key.
 */
using Bejeweled.Content;

namespace Bejeweled
{
	public sealed class Boosts : GenericContentMap<Boosts, BoostList, BoostDescription>
	{
		private static readonly string ResourceFile = "AllBoosts_List";
	}
}
