// Stand-in for the Vectrosity line-drawing asset's line types: how a line's points join up.
namespace Vectrosity
{
	public enum LineType { Continuous, Discrete }
}
