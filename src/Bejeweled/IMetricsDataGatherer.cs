/*
 * Supplies the source, two subtype fields and the event type that describe one metrics event.
 */
namespace Bejeweled
{
	public interface IMetricsDataGatherer
	{
		string Source { get; }
		string Subtype { get; }
		string Subtype2 { get; }
		string EventType { get; }
	}
}
