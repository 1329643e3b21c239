/// <summary>
/// The partners the player came to the game through (a promo deep link names one), kept in the
/// player's saved partner affiliation data.
/// </summary>
public class PartnerAffiliations
{
	public static readonly PartnerAffiliations instance = new PartnerAffiliations();

	public void AddOrUpdatePartner(string partner, bool affiliated)
	{
		PartnerAffiliationData data = Bejeweled.Persistence.GamePersistableManager.Get<PartnerAffiliationData>();
		data.affiliations[partner] = affiliated;
		data.OnDataChanged();
	}
}
