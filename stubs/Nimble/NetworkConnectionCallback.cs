// Stand-in for the Nimble SDK's Unity bridge: the call that receives a finished network connection.
public delegate void NetworkConnectionCallback(NimbleBridge_NetworkConnectionHandle connection);
