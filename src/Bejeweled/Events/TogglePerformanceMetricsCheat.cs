/*
 * Event type with no payload; listeners react to the type alone.
 */
namespace Bejeweled.Events{
	public class TogglePerformanceMetricsCheat{
		public TogglePerformanceMetricsCheat(){
		}
	}
}
