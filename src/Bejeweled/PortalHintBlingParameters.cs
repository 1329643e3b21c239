namespace Bejeweled
{
	/// <summary>
	/// What a portal hint shows.
	/// </summary>
	public class PortalHintBlingParameters
	{
	}
}
