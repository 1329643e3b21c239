/*
 * Gives each fillable input cell a random starting piece that does not complete a match, and emits
 * a fill action for each piece.
 */
using UnityEngine;
using System.Collections.Generic;
using Bejeweled.Model.Actions;
using Bejeweled.Model.GameElementParameters;

namespace Bejeweled.Model.Ye.Olde.Transitions
{
    public class FillTransition : ModelTransition
    {
        public FillTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells) 
            : base(inputFence, board, inputCells)
        {
        }

        protected override void OnApply()
        {
            IMatchMaker matchMaker = Board.GetMatchMaker();
            for (int i = 0; i < InputCells.Count; i++)
            {
                // Cells that cannot be filled or that block initial spawns are skipped, but they
                // are still submitted as dirty and filled below.
                if (!InputCells[i].IsFillable || InputCells[i].BlockInitialSpawn)
                {
                    continue;
                }

                ISpawnablePiece spawnablePiece = null;
                ModelPiece newPiece = null;
                ChainEvent fillChain = new ChainEvent();
                // Keeps drawing until the attached piece forms no match; each rejected piece is
                // detached before the next draw and is never initialised.
                while (true)
                {
                    spawnablePiece = ActionFactory.GenerateRandomSpawn();
                    newPiece = Board.CreatePiece(ref spawnablePiece);
                    InputCells[i].AttachPiece(newPiece);
                    if (!matchMaker.TestMatch(InputCells[i]))
                    {
                        break;
                    }
                    InputCells[i].DetachPiece();
                }
                // Only the accepted piece is initialised, on the chain that its fill action is
                // then linked to.
                newPiece.Init(Board, fillChain, Board.MoveStamp());

                IViewAction fillAction = ActionFactory.CreateFillPieceAction(InputFence, spawnablePiece, newPiece, InputCells[i]);
                fillChain.ChainTo(fillAction);
                AddAction(fillAction);
            }
            Board.SubmitDirtyCells(InputCells);

            Board.SubmitFilledCells(InputCells);
        }

    }
}
