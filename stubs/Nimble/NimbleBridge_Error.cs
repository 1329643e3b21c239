// Stand-in for the Nimble SDK's Unity bridge: an error, or the "null" error that means none, with
// its code and its cause. The purchase codes are those of NimbleBridge_MTXError.
public class NimbleBridge_Error
{
	public enum Code
	{
		OK = 0,
		UNKNOWN = 1,
		AMAZON_RECEIPT_VERIFICATION = 2,
		BILLING_NOT_AVAILABLE = NimbleBridge_MTXError.Code.BILLING_NOT_AVAILABLE,
		USER_CANCELED = NimbleBridge_MTXError.Code.USER_CANCELED
	}

	internal static readonly NimbleBridge_Error None = new NimbleBridge_Error(Code.OK);

	private readonly Code code;

	internal NimbleBridge_Error(Code code)
	{
		this.code = code;
	}

	public bool IsNull()
	{
		return ReferenceEquals(this, None);
	}

	public Code GetCode()
	{
		return code;
	}

	public NimbleBridge_Error GetCause()
	{
		return None;
	}
}
