/*
 * A content map of temporal items; InfiniteLives hands out the _InfiniteLives field of the map's
 * shared Instance.
 */
using Bejeweled.Content;

namespace Bejeweled
{
	public sealed class TemporalItems : GenericContentMap<TemporalItems, TemporalItemList, TemporalItem>
	{
		private static readonly string ResourceFile = "AllTemporalItems_List";

		private readonly TemporalItem _InfiniteLives;

		public static TemporalItem InfiniteLives { get { return Instance._InfiniteLives; } }
	}
}
