// Stand-in for the Swrve Unity SDK's resource manager (A/B-tested resources): the user's resources
// (null until Swrve's server has sent them, which never happens here), so an attribute of one of them
// is the default the caller gives.
using System.Collections.Generic;

namespace Swrve.ResourceManager
{
	public class SwrveResource
	{
		public Dictionary<string, string> Attributes = new Dictionary<string, string>();
	}

	public class SwrveResourceManager
	{
		public Dictionary<string, SwrveResource> UserResources;

		public T GetResourceAttribute<T>(string resourceId, string attributeName, T defaultValue)
		{
			return defaultValue;
		}
	}
}
