// Stand-in for the Nimble SDK's Unity bridge: the call that receives a finished Synergy connection.
public delegate void SynergyNetworkConnectionCallback(NimbleBridge_SynergyNetworkConnectionHandle connection);
