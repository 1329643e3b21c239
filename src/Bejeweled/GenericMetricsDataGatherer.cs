/*
 * Exposes four inspector-set strings through read-only properties, so metrics code can read a
 * source, two subtypes and an event type from a scene object.
 */
using UnityEngine;

namespace Bejeweled {
	public class GenericMetricsDataGatherer : MonoBehaviour, IMetricsDataGatherer {
		[SerializeField] string source;
		[SerializeField] string subtype;
		[SerializeField] string subtype2;
		[SerializeField] string eventType;

		public string Source { get { return source; } }
		public string Subtype { get { return subtype; } }
		public string Subtype2 { get { return subtype2; } }
		public string EventType { get { return eventType; } }
	}
}
