/*
 * Places the given spawnable fixture into the input cells by returning one place-fixture
 * transition fenced on the given event. Acceptance follows the base rule: no board locks and no
 * busy input cells.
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
    public class PlaceFixtureCommand : ModelCommand
    {
        /// <summary>
        /// Public, so the fixture to place can be changed after construction and before the command
        /// is applied.
        /// </summary>
        public ISpawnableFixture FixturePrefab;
        public PlaceFixtureCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells, ISpawnableFixture fixture) : base(board, transitionFactory, effectFactory, inputCells)
        {
            this.FixturePrefab = fixture;
        }

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            IModelTransition transition = this.TransitionFactory.PlaceFixtureTransition(fence, InputCells, this.FixturePrefab);
            return new List<IModelTransition>() { transition };
        }
	}
}
