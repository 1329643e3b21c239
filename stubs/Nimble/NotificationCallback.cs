// Stand-in for the Nimble SDK's Unity bridge: the call that receives a notification, its user data
// and the listener it was registered with.
using System.Collections.Generic;

public delegate void NotificationCallback(string name, Dictionary<string, object> userData, NimbleBridge_NotificationListener listener);
