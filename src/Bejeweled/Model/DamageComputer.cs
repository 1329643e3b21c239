using System.Collections.Generic;

namespace Bejeweled.Model
{
	/// <summary>
	/// Turns a cascade's matches into the transitions that damage the board: the pieces of each match
	/// that take its damage are deleted, scored by the board's scorer.
	/// </summary>
	public class DamageComputer
	{
		private readonly IModelBoard Board;
		private readonly ITransitionFactory TransitionFactory;
		private readonly IEffectFactory EffectFactory;
		private readonly IBoardEvent Fence;
		private readonly OnDropCompleteDelegate OnDropComplete;
		private readonly List<BoardMatch> Matches;
		private readonly int CascadeNumber;
		private readonly IDamagePostProcessor PostProcessor;

		public DamageComputer(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IBoardEvent fence, OnDropCompleteDelegate onDropComplete, List<BoardMatch> matches, int cascadeNumber, IDamagePostProcessor postProcessor)
		{
			Board = board;
			TransitionFactory = transitionFactory;
			EffectFactory = effectFactory;
			Fence = fence;
			OnDropComplete = onDropComplete;
			Matches = matches;
			CascadeNumber = cascadeNumber;
			PostProcessor = postProcessor;
		}

		public List<IModelTransition> ResolveDamage()
		{
			var transitions = new List<IModelTransition>();
			var scored = new HashSet<ModelCell>();
			var damaged = new HashSet<ModelCell>();
			if (PostProcessor != null) {
				PostProcessor.Begin();
			}
			foreach (BoardMatch match in Matches) {
				List<ModelCell> deleted = match.Cells.FindAll(c => !damaged.Contains(c) && (match.MatchType == BoardMatch.Type.Delete ? c.HasMatchDestructablePiece() : c.HasDetonationDestructablePiece()));
				damaged.UnionWith(deleted);
				if (deleted.Count == 0) {
					continue;
				}
				int score = Board.GetMatchScorer().ScoreRegularMatches(new List<BoardMatch> { match }, CascadeNumber, scored);
				IDamageTransition transition = TransitionFactory.DeleteGroupTransition(Fence, deleted, CascadeNumber, score, null);
				transitions.Add(transition);
				if (PostProcessor != null) {
					PostProcessor.BoardMatchProcessed(transition, match, deleted);
				}
			}
			if (PostProcessor != null) {
				PostProcessor.End();
			}
			return transitions;
		}
	}
}
