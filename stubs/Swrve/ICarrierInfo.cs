// Stand-in for the Swrve Unity SDK's ICarrierInfo (the device's mobile carrier, for analytics).
namespace Swrve.Device
{
	public interface ICarrierInfo
	{
		string GetName();
		string GetIsoCountryCode();
		string GetCarrierCode();
	}
}
