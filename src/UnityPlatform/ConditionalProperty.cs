namespace UnityPlatform
{
	// A value that holds only under a condition (the editor adapter's build values); its callers read
	// none of its members.
	public class ConditionalProperty<T>
	{
	}
}
