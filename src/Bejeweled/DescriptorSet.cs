using System.Collections.Generic;

namespace Bejeweled
{
	/// <summary>
	/// A set of descriptors (compared by identity).
	/// </summary>
	public class DescriptorSet : HashSet<Descriptor>
	{
	}
}
