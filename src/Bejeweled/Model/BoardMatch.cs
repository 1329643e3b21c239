using System.Collections.Generic;

namespace Bejeweled.Model
{
	/// <summary>
	/// A group of cells to damage together: a match of 3 or more (one run, or runs that cross: an L
	/// or a T), or cells that only detonate. The keystone is where a special gem made from the match
	/// would go.
	/// </summary>
	public class BoardMatch
	{
		public enum Type
		{
			Delete,
			DetonationOnly,
		}

		public enum MatchShape
		{
			None,
			Three,
			Four,
			Five,
			L,
			T,
		}

		public Type MatchType { get; private set; }
		public List<ModelCell> Cells { get; private set; }
		public ModelCell Keystone { get; private set; }
		public MatchShape Shape { get; set; }

		public BoardMatch(Type type, List<ModelCell> cells, ModelCell keystone)
		{
			MatchType = type;
			Cells = cells;
			Keystone = keystone;
		}
	}
}
