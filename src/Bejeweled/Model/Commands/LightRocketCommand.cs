/*
 * Fires the rocket fixture in a single cell along its orientation and clears a 3x3 area where it
 * stops. It queries a strip of cells from the rocket in the direction it faces and keeps those
 * with pieces that detonation can destroy. It sorts them nearest first, so the farthest one is the
 * exit point. It then builds one rocket transition and detaches the fixture. Detonation-only
 * damage for the strip and for the area around the exit is resolved after the rocket transition. A
 * last transition removes the fixtures from every cell the rocket passed over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Bejeweled.Controller;
using Bejeweled.View;

namespace Bejeweled.Model.Commands
{
    public class LightRocketCommand : ModelCommand
    {
        public LightRocketCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, ModelCell inputCell) : 
            base(board, transitionFactory, effectFactory, new List<ModelCell>() { inputCell })
        {
        }
        
        /// <summary>
        /// Accepted whenever exactly one cell is held, without the base lock or busy check.
        /// </summary>
        public override bool IsAccepted()
        {
            if (InputCells.Count != 1)
            {
                return false;
            }
            return true;
        }
        
        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            ModelCell initCell = InputCells[0] as ModelCell;
            ModelFixture rocket = initCell.Fixture;
            int minX = initCell.X;
            int maxX = initCell.X;
            int minY = initCell.Y;
            int maxY = initCell.Y;
            
            // The query rectangle is stretched 1000 cells in the facing direction only; UP lowers
            // Y, so Y grows downward on this board.
            if (rocket.Orientation == ModelFixture.UP)
            {
                minY -= 1000;
            }
            else if (rocket.Orientation == ModelFixture.DOWN)
            {
                maxY += 1000;
            }
            else if (rocket.Orientation == ModelFixture.LEFT)
            {
                minX -= 1000;
            }
            else if (rocket.Orientation == ModelFixture.RIGHT)
            {
                maxX += 1000;
            } 
            
            List<ModelCell> verticals = Board.CellCollection().QueryRect(true, minX, maxX, true, minY, maxY);
            // Copied before filtering, so fixtures are removed from every cell in the strip,
            // including cells whose pieces survive.
            List<ModelCell> allAffectedCells = new List<ModelCell>(verticals);
            verticals.RemoveAll(
                delegate(ModelCell cell)
                {
                    return !cell.HasDetonationDestructablePiece();
                } 
            );
                        
            ModelCell exitPoint = initCell;
            if (rocket.Orientation == ModelFixture.UP)
            {
                // Each sort puts the cell nearest the rocket first and the farthest last. Facing
                // UP from Y=5 with destructible cells at Y=5, 3 and 0, the order is 5, 3, 0, so
                // the exit is Y=0 and the keystone is Y=5.
                verticals.Sort(
                    delegate(ModelCell a, ModelCell b)
                    {
                        return b.Y - a.Y;
                    }
                );
            }
            else if (rocket.Orientation == ModelFixture.DOWN)
            {
                verticals.Sort(
                    delegate(ModelCell a, ModelCell b)
                    {
                        return a.Y - b.Y;
                    }
                );
            }
            else if (rocket.Orientation == ModelFixture.LEFT)
            {
                verticals.Sort(
                    delegate(ModelCell a, ModelCell b)
                    {
                        return b.X - a.X;
                    }
                );
            }
            else if (rocket.Orientation == ModelFixture.RIGHT)
            {
                verticals.Sort(
                    delegate(ModelCell a, ModelCell b)
                    {
                        return a.X - b.X;
                    }
                );
            }
            
            // With no destructible cell in the strip, the rocket cell itself is the exit point.
            if (verticals.Count > 0)
            {
                exitPoint = verticals[verticals.Count-1];
            }
            // The 3x3 block around the exit, minus the strip cells, so no cell is damaged twice.
            List<ModelCell> cleanUp = (Board as ICellCollection).QueryRect(true, exitPoint.X-1, exitPoint.X+1, true, exitPoint.Y-1, exitPoint.Y+1);

            cleanUp.RemoveAll(
                delegate(ModelCell cell)
                {
                    return verticals.Contains(cell);
                }
            );
            // Added before the destructible filter, so fixtures in this block are removed even
            // where the piece survives.
            allAffectedCells.AddRange(cleanUp);
            
            cleanUp.RemoveAll(
                delegate(ModelCell cell)
                {
                    return !cell.HasDetonationDestructablePiece();
                }
            );

            List<IModelTransition> transitions = new List<IModelTransition>();
            IModelTransition transition = this.TransitionFactory.LightRocketTransition(fence, initCell, rocket, exitPoint, verticals, cleanUp);
            transitions.Add(transition);
            
            List<BoardMatch> matches = new List<BoardMatch>();
            ModelCell keystone = verticals.Count > 0 ? verticals[0] : initCell;
            matches.Add(new BoardMatch(BoardMatch.Type.DetonationOnly, verticals, keystone));
            matches.Add(new BoardMatch(BoardMatch.Type.DetonationOnly, cleanUp, keystone));

            // The fixture is detached before damage is resolved.
            initCell.DetachFixture();

            // Fenced on the rocket transition, so the damage follows the flight. The fixture
            // removal below is fenced on it too.
            DamageComputer damageComputer = new DamageComputer(Board, TransitionFactory, EffectFactory, transition, null, matches, 0, Board.DamagePostProcessor);
            transitions.AddRange(damageComputer.ResolveDamage());
            
            IModelTransition destroyAll = this.TransitionFactory.DestroyAllFixturesTransition(transition, allAffectedCells);
            transitions.Add(destroyAll);
            
            return transitions;
        }
    }
}
