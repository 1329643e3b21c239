/// <summary>
/// Holds one server-to-server custom event name, outside the standard prefix.
/// </summary>
public class NimbleBridge_TrackingS2S
{
	public const string EVENT_S2S_CUSTOM = "SYNERGYS2S::CUSTOM";
}
