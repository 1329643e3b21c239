namespace Bejeweled.Model
{
	/// <summary>
	/// The cascade a drop belongs to.
	/// </summary>
	public class CascadeContext
	{
	}
}
