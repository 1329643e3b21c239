using System.Collections.Generic;

namespace Bejeweled.Model
{
	/// <summary>
	/// Turns a cascade's matches into the transitions that damage the board: the pieces of each match
	/// that take its damage are deleted, scored by the board's scorer. A match of four makes a flame
	/// gem, an L or a T a star gem, and a match of five a hypercube, at its keystone. A special gem
	/// that is damaged detonates with its pattern, and so do the special gems its pattern reaches. The
	/// fixtures that a match or a detonation reaches are hit.
	/// </summary>
	public class DamageComputer : IDamageComputer
	{
		private readonly IModelBoard Board;
		private readonly ITransitionFactory TransitionFactory;
		private readonly IEffectFactory EffectFactory;
		private readonly IBoardEvent Fence;
		private readonly List<BoardMatch> Matches;
		private readonly int CascadeNumber;
		private readonly IDamagePostProcessor PostProcessor;
		private readonly HashSet<ModelCell> Damaged = new HashSet<ModelCell>();
		private readonly HashSet<ModelPiece> Detonated = new HashSet<ModelPiece>();
		private readonly HashSet<ModelCell> FixturesHit = new HashSet<ModelCell>();
		private int Sequence;

		public DamageComputer(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IBoardEvent fence, OnDropCompleteDelegate onDropComplete, List<BoardMatch> matches, int cascadeNumber, IDamagePostProcessor postProcessor)
		{
			Board = board;
			TransitionFactory = transitionFactory;
			EffectFactory = effectFactory;
			Fence = fence;
			Matches = matches;
			CascadeNumber = cascadeNumber;
			PostProcessor = postProcessor;
		}

		// Cells already damaged by someone else.
		public void PreResolve(IEnumerable<ModelCell> preresolved)
		{
			Damaged.UnionWith(preresolved);
		}

		public List<IModelTransition> ResolveDamage()
		{
			var transitions = new List<IModelTransition>();
			var scored = new HashSet<ModelCell>();
			if (PostProcessor != null) {
				PostProcessor.Begin();
			}
			foreach (BoardMatch match in Matches) {
				List<ModelCell> deleted = match.Cells.FindAll(c => !Damaged.Contains(c) && (match.MatchType == BoardMatch.Type.Delete ? c.HasMatchDestructablePiece() : c.HasDetonationDestructablePiece()));
				Damaged.UnionWith(deleted);
				List<ModelCell> hit = HitFixtures(match.Cells, match.MatchType == BoardMatch.Type.Delete);
				if (deleted.Count == 0) {
					if (hit.Count > 0) {
						transitions.Add(TransitionFactory.DamageFixturesTransition(Fence, hit));
					}
					continue;
				}
				int score = Board.GetMatchScorer().ScoreRegularMatches(new List<BoardMatch> { match }, CascadeNumber, scored);
				List<ModelCell> initiators = deleted.FindAll(c => c.IsDamageInitiator());
				Descriptor special = match.Shape == BoardMatch.MatchShape.Four ? Descriptors.dFlameGem : match.Shape == BoardMatch.MatchShape.Five ? Descriptors.dHyperCube : match.Shape == BoardMatch.MatchShape.L || match.Shape == BoardMatch.MatchShape.T ? Descriptors.dStarGem : null;
				ModelCell at = special == null ? null : deleted.Contains(match.Keystone) && !match.Keystone.IsDamageInitiator() ? match.Keystone : deleted.Find(c => !c.IsDamageInitiator());
				IDamageTransition transition = at == null ? TransitionFactory.DeleteGroupTransition(Fence, deleted, CascadeNumber, score, null)
					: TransitionFactory.CombineIntoTransition(Fence, deleted, at, (piece, board, why) => { piece.Promote(board, special); return true; }, Effect(special, true), score);
				transitions.Add(transition);
				if (hit.Count > 0) {
					transitions.Add(TransitionFactory.DamageFixturesTransition(transition, hit));
				}
				if (PostProcessor != null) {
					PostProcessor.BoardMatchProcessed(transition, match, deleted);
				}
				foreach (ModelCell cell in initiators) {
					transitions.AddRange(DetonateAt(transition, cell, new[] { cell.Piece }, match.Keystone));
				}
			}
			if (PostProcessor != null) {
				PostProcessor.End();
			}
			return transitions;
		}

		public List<IModelTransition> ResolveAutoMatchDescriptorPromotions()
		{
			return new List<IModelTransition>();
		}

		// The pieces detonate at location, each with its pattern (a hypercube takes the keystone's colour);
		// the special gems they reach detonate after them.
		public List<IModelTransition> DetonateAt(IBoardEvent theCause, ModelCell location, IEnumerable<ModelPiece> pieces, ModelCell keystone)
		{
			var transitions = new List<IModelTransition>();
			ModelPiece colour = keystone != null && keystone.Piece != null && keystone.Piece.HasColor ? keystone.Piece : null;
			foreach (ModelPiece piece in pieces) {
				if (!Detonated.Add(piece)) {
					continue;
				}
				List<ModelCell> receivers = location.GetDamageReceivers(Board.CellCollection(), piece, colour);
				List<ModelCell> deleted = receivers.FindAll(c => !Damaged.Contains(c) && c.HasDetonationDestructablePiece());
				Damaged.UnionWith(deleted);
				List<ModelCell> children = receivers.FindAll(c => c != location && c.IsDamageInitiator() && c.HasDetonationDestructablePiece() && !Detonated.Contains(c.Piece));
				IDamageTransition transition = TransitionFactory.GemDetonationTransition(theCause, location, piece, deleted, Effect(Kind(piece), false), null,
					colour == null ? null : colour.MatchDescriptors[0], Sequence++, Board.GetMatchScorer().ScoreDetonation(piece, deleted), children.ConvertAll(c => c.Piece));
				transitions.Add(transition);
				List<ModelCell> hit = HitFixtures(receivers, false);
				if (hit.Count > 0) {
					transitions.Add(TransitionFactory.DamageFixturesTransition(transition, hit));
				}
				if (PostProcessor != null) {
					PostProcessor.DetonationProcessed(transition, location, receivers, deleted);
				}
				foreach (ModelCell child in children) {
					transitions.AddRange(DetonateAt(transition, child, new[] { child.Piece }, location));
				}
			}
			return transitions;
		}

		// The fixtures a match (or a detonation) hits: those in its cells that take its damage and those
		// next to them that take its proximity damage, each once.
		private List<ModelCell> HitFixtures(List<ModelCell> cells, bool match)
		{
			List<ModelCell> hit = cells.FindAll(c => match ? c.HasMatchDestructableFixture() : c.HasDetonationDestructableFixture());
			foreach (ModelCell cell in cells) {
				hit.AddRange(cell.GetProximityDamageReceivers(Board.CellCollection()).FindAll(c => match ? c.HasMatchProxDestructableFixture() : c.HasDetonationProxDestructableFixture()));
			}
			hit.RemoveAll(c => !FixturesHit.Add(c));
			return hit;
		}

		private static Descriptor Kind(ModelPiece piece)
		{
			return piece.IsHyperCube ? Descriptors.dHyperCube : piece.HasDescriptor(Descriptors.dStarGem) ? Descriptors.dStarGem : Descriptors.dFlameGem;
		}

		private IEffectPrefab Effect(Descriptor special, bool creation)
		{
			if (EffectFactory == null) {
				return null;
			}
			if (special == Descriptors.dHyperCube) {
				return creation ? EffectFactory.GetHyperCubeCreationEffectPrefab() : EffectFactory.GetHyperCubeEffectPrefab();
			}
			if (special == Descriptors.dStarGem) {
				return creation ? EffectFactory.GetStarGemCreationEffectPrefab() : EffectFactory.GetStarGemEffectPrefab();
			}
			return creation ? EffectFactory.GetFlameGemCreationEffectPrefab() : EffectFactory.GetFlameGemEffectPrefab();
		}
	}
}
