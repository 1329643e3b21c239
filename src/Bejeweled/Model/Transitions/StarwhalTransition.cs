/*
 * Picks up to CellsToConvert eligible gems at random from the input cells, with no repeats. It
 * promotes each one to Data.NewDescriptor after queuing the Starwhal's effect action.
 */
using System.Collections.Generic;
using Bejeweled.Model.Actions;
using Bejeweled.Model.GameElementParameters;
using UnityEngine;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// The Starwhal: as many plain gems of the cells as it is told, picked at random, become gems of
	/// its kind.
	/// </summary>
	public class StarwhalTransition : ModelTransition
	{
		private readonly StarwhalParameters Data;
		private readonly IEffectPrefab EffectPrefab;

		public StarwhalTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, StarwhalParameters data, IEffectPrefab effectPrefab)
			: base(inputFence, board, inputCells)
		{
			Data = data;
			EffectPrefab = effectPrefab;
		}

		protected override void OnApply()
		{
			// Frozen cells are left out, as well as pieces without colour and damage initiators.
			List<ModelCell> gems = InputCells.FindAll(c => c.Piece != null && c.Piece.HasColor && !c.Piece.IsDamageInitiator() && !c.IsFrozen);
			var picked = new List<ModelCell>();
			// Each pick is removed from the pool, so no gem repeats. With 3 eligible gems and
			// CellsToConvert of 5, the loop stops after 3 picks.
			while (picked.Count < Data.CellsToConvert && gems.Count > 0) {
				picked.Add(gems[Board.Randoms.Range(0, gems.Count)]);
				gems.Remove(picked[picked.Count - 1]);
			}
			IViewAction starwhal = ActionFactory.CreateStarwhalAction(InputFence, picked, EffectPrefab, true, Vector3.zero, picked, null, null, true);
			AddAction(starwhal);
			foreach (ModelCell cell in picked) {
				cell.Piece.Promote(Board, Data.NewDescriptor);
				// These actions are fenced on the Starwhal action rather than InputFence, so each
				// gem's change plays after the Starwhal effect.
				AddAction(ActionFactory.CreateUpdatePieceDescriptorsAction(starwhal, cell.Piece, cell.Piece.MatchDescriptors, cell.Piece.BehaviorDescriptors, null));
			}
		}
	}
}
