// Stand-in for the Vectrosity line-drawing asset: its namespace, which FUEHelper imports; no member
// of it is called by the built scripts.
namespace Vectrosity { }
