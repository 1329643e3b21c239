/*
 * Promotes the eligible coloured gems among the input cells to power-ups chosen by a weighted
 * random draw. The ratios are summed once. Then each gem gets its own roll, which picks a
 * PowerUpRatio, and that entry's enum value indexes Kinds.
 */
using System.Collections.Generic;
using Bejeweled.Boost;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// The Mystery Gem: each plain gem of the cells (but those with a no-scramble descriptor) becomes a
	/// power-up picked by the power-ups' weights.
	/// </summary>
	public class MysteryGemTransition : ModelTransition
	{
		private static readonly Descriptor[] Kinds = { Descriptors.dFlameGem, Descriptors.dStarGem, Descriptors.dHyperCube, Descriptors.dDarkCube };
		private readonly List<Descriptor> NoScrambleDescriptors;
		private readonly List<PowerUpRatio> PowerUps;
		private readonly IEffectPrefab EffectPrefab;

		public MysteryGemTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, List<PowerUpRatio> powerUpList, IEffectPrefab effectPrefab)
			: base(inputFence, board, inputCells)
		{
			NoScrambleDescriptors = noScrambleDescriptors ?? new List<Descriptor>();
			PowerUps = powerUpList;
			EffectPrefab = effectPrefab;
		}

		protected override void OnApply()
		{
			float total = 0;
			PowerUps.ForEach(p => total += p.Ratio);
			foreach (ModelCell cell in InputCells.FindAll(c => c.Piece != null && c.Piece.HasColor && !c.Piece.IsDamageInitiator() && !NoScrambleDescriptors.Exists(c.Piece.HasDescriptor))) {
				float roll = Board.Randoms.Range(0f, total);
				// The roll loses each ratio in turn until it goes below zero. For ratios 1 and 3
				// with a roll of 2.5, the first step leaves 1.5 and the second goes below zero, so
				// the second entry is picked. If the roll never goes negative, the last entry is
				// used.
				PowerUpRatio pick = PowerUps.Find(p => (roll -= p.Ratio) < 0) ?? PowerUps[PowerUps.Count - 1];
				cell.Piece.Promote(Board, Kinds[(int)pick.PowerUp]);
				AddAction(ActionFactory.CreateUpdatePieceDescriptorsAction(InputFence, cell.Piece, cell.Piece.MatchDescriptors, cell.Piece.BehaviorDescriptors, EffectPrefab));
			}
		}
	}
}
