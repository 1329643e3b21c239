/*
 * Places the given spawnable piece into the input cells by returning one place transition fenced
 * on the given event. It keeps the base acceptance rule, so it is refused while the board is
 * locked or any input cell is busy.
 */
using System.Collections.Generic;
using UnityEngine;

using Bejeweled.Model;
using Bejeweled.Controller;
using Bejeweled.View;
using Bejeweled.Model.GameElementParameters;
using Bejeweled.Util.Factory;

namespace Bejeweled.Model.Commands
{
    public class PlaceCommand : ModelCommand
    {
        ISpawnablePiece newPiece;
        public PlaceCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells, ISpawnablePiece piece) : base(board, transitionFactory, effectFactory, inputCells)
        {
            newPiece = piece;
        }

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            IModelTransition transition = this.TransitionFactory.PlaceTransition(fence, InputCells, newPiece);
            return new List<IModelTransition>() { transition };
        }
    }
}
