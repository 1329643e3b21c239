// Stand-in for the Vectrosity line-drawing asset's joins: how a line's segments meet.
namespace Vectrosity
{
	public enum Joins { Fill, Weld, None }
}
