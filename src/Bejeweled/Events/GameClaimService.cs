namespace Bejeweled.Events{
	/// <summary>
	/// The result of redeeming a claim token with the claim service.
	/// </summary>
	public class GameClaimService{
		public enum ClaimResult{
			Success,
			InventoryError,
			MalformedData,
			Failed
		}

		public ClaimResult Status;
	}
}
