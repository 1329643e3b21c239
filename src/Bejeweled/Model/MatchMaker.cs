using System.Collections.Generic;

namespace Bejeweled.Model
{
	/// <summary>
	/// Finds matches: runs of 3 or more matching pieces in a row or a column through the given cells.
	/// Runs that share a cell are one match (an L or a T).
	/// </summary>
	public class MatchMaker : IMatchMaker
	{
		public bool GetMatches(HashSet<ModelCell> InputCells, out List<BoardMatch> BoardMatches)
		{
			var runs = new List<List<ModelCell>>();
			foreach (ModelCell cell in InputCells) {
				if (!cell.IsMatchable) {
					continue;
				}
				foreach (List<ModelCell> run in new[] { Run(cell, ModelFixture.LEFT, ModelFixture.RIGHT), Run(cell, ModelFixture.UP, ModelFixture.DOWN) }) {
					if (run.Count >= 3 && !runs.Exists(r => r[0] == run[0] && r[r.Count - 1] == run[run.Count - 1])) {
						runs.Add(run);
					}
				}
			}

			var groups = new List<List<List<ModelCell>>>();
			foreach (List<ModelCell> run in runs) {
				var group = new List<List<ModelCell>> { run };
				foreach (var joined in groups.FindAll(g => g.Exists(r => r.Exists(run.Contains)))) {
					group.AddRange(joined);
					groups.Remove(joined);
				}
				groups.Add(group);
			}

			BoardMatches = new List<BoardMatch>();
			foreach (var group in groups) {
				BoardMatches.Add(Match(group, InputCells));
			}
			return BoardMatches.Count > 0;
		}

		public bool TestMatches(List<ModelCell> InputCells)
		{
			return InputCells.Exists(TestMatch);
		}

		public bool TestMatch(ModelCell InputCell)
		{
			return InputCell != null && InputCell.IsMatchable && (Run(InputCell, ModelFixture.LEFT, ModelFixture.RIGHT).Count >= 3 || Run(InputCell, ModelFixture.UP, ModelFixture.DOWN).Count >= 3);
		}

		// The run of matching pieces through cell, from its end in direction back to its end in forward.
		private static List<ModelCell> Run(ModelCell cell, int back, int forward)
		{
			ModelCell start = cell;
			while (start.TestNeighbor(start.GetNeighborInDirection(back), null)) {
				start = start.GetNeighborInDirection(back);
			}
			var run = new List<ModelCell> { start };
			for (ModelCell c = start; c.TestNeighbor(c.GetNeighborInDirection(forward), null); c = c.GetNeighborInDirection(forward)) {
				run.Add(c.GetNeighborInDirection(forward));
			}
			return run;
		}

		private static BoardMatch Match(List<List<ModelCell>> runs, HashSet<ModelCell> inputCells)
		{
			var cells = new List<ModelCell>();
			foreach (List<ModelCell> run in runs) {
				cells.AddRange(run.FindAll(c => !cells.Contains(c)));
			}
			ModelCell keystone = cells.Find(inputCells.Contains) ?? runs[0][runs[0].Count / 2];
			BoardMatch.MatchShape shape = runs[0].Count == 3 ? BoardMatch.MatchShape.Three : runs[0].Count == 4 ? BoardMatch.MatchShape.Four : BoardMatch.MatchShape.Five;
			if (runs.Exists(r => r.Count >= 5)) {
				shape = BoardMatch.MatchShape.Five;
			} else if (runs.Count > 1) {
				// Where the runs cross at an end of each they make an L, else a T.
				keystone = cells.Find(c => runs.TrueForAll(r => r.Contains(c))) ?? keystone;
				shape = runs.TrueForAll(r => r[0] == keystone || r[r.Count - 1] == keystone) ? BoardMatch.MatchShape.L : BoardMatch.MatchShape.T;
			}
			return new BoardMatch(BoardMatch.Type.Delete, cells, keystone) { Shape = shape };
		}
	}
}
