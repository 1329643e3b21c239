using Bejeweled.Persistence;
using Endure;
using UnityEngine;

using PartnerAffils = System.Collections.Generic.Dictionary<string,bool>;

/// <summary>
/// TEMPORARY
/// This is created to handle partner / platform affiliation things
/// but it's almost certainly not a permanent solution
/// </summary>
public class PartnerAffiliationData : Bejeweled.Persistence.Persistable<PartnerAffiliationData> {
    public PersistableBoolDictionary affiliations = new PersistableBoolDictionary();
    
    public PartnerAffiliationData()
    {}

    public override Bejeweled.Persistence.NetworkSavePolicy GetNetworkSavePolicy()
    {
        return Bejeweled.Persistence.NetworkSavePolicy.Independent;
    }

	/// <summary>
	/// Gets the resolve callback.
	/// </summary>
	/// <returns>The resolve callback.</returns>
	public override Persistor<PartnerAffiliationData>.ResolveCallback GetResolveCallback()
	{
		return ResolveCallback;
	}
	
	/// <summary>
	/// Resolves the callback.
	/// </summary>
	/// <returns>The callback.</returns>
	/// <param name="lastSuccessfulSave">Last successful save.</param>
	/// <param name="local">Local.</param>
	/// <param name="server">Server.</param>
	public PartnerAffiliationData ResolveCallback( PartnerAffiliationData lastSuccessfulSave, PartnerAffiliationData local, PartnerAffiliationData server )
	{
		PartnerAffiliationData resolved = new PartnerAffiliationData();

		// Get combined list of affiliation keys
		var combinedAffiliationKeys = new System.Collections.Generic.HashSet<string>( local.affiliations.Keys );
		combinedAffiliationKeys.UnionWith( server.affiliations.Keys );

		// union
		foreach ( string affiliation in combinedAffiliationKeys )
		{
			// if server has an affiliation that local doesn't, add it
			if( server.affiliations.ContainsKey( affiliation ) && !local.affiliations.ContainsKey( affiliation ) )
			{
				// Server has affiliation but local doesn't
				resolved.affiliations.Add( affiliation, server.affiliations[affiliation] );
			}
			
			// if local has an affiliation that server doesn't, add it
			else if( !server.affiliations.ContainsKey( affiliation ) && local.affiliations.ContainsKey( affiliation ) )
			{
				// Local has affiliation but server doesn't
				resolved.affiliations.Add( affiliation, local.affiliations[affiliation] );
			}
			
			// In the case there's a mismatch, use the true value of the affiliation
			else
			{	
				resolved.affiliations.Add( affiliation,  server.affiliations[affiliation] || local.affiliations[affiliation] );
			}
		}

		return resolved;
	}

    /// <summary>
    /// Reads from lists
    /// </summary>
    public override void ReadDictionariesFromLists () {
        affiliations.ReadFromLists();
    }

    /// <summary>
    /// Writes to lists
    /// </summary>
    public override void WriteDictionariesToLists () {
        affiliations.WriteToLists();
    }
}
