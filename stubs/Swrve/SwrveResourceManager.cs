// Stand-in for the Swrve Unity SDK's resource manager (A/B-tested resources): the user's resources
// (null until Swrve's server has sent them, which never happens here) and an attribute of one of them,
// or the default the caller gives.
using System;
using System.Collections.Generic;
using System.Globalization;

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
			SwrveResource resource;
			string value;
			if (UserResources != null && UserResources.TryGetValue(resourceId, out resource)
				&& resource.Attributes.TryGetValue(attributeName, out value)) {
				return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
			}
			return defaultValue;
		}
	}
}
