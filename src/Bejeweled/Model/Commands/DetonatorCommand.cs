/*
 * Detonates pieces in the input cells that carry any of the given meteo descriptors, then resolves
 * the damage those detonations start. ApplyCommand filters the input cells, creates one detonator
 * transition per matching cell, and passes the same new ChainEvent to every one of them. It then
 * hands that event and the matching cells to ApplyDamages. ApplyDamages pairs each
 * damage-initiating cell with a colored target cell and builds Delete matches. A DamageComputer,
 * fenced on the shared event, turns those matches into more transitions. The command is always
 * accepted, so the board's lock and busy-cell checks do not apply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Bejeweled.Model;
using Bejeweled.Controller;
using Bejeweled.View;

namespace Bejeweled.Model.Commands
{
    public class DetonatorCommand : ModelCommand
    {
        /// <summary>
        /// Descriptors that mark a piece as a detonation target; a null or empty list means no cell
        /// qualifies and ApplyCommand returns an empty list.
        /// </summary>
        private List<Descriptor> MeteoDescriptors;
        private DamageComputer damageComputer;
        /// <summary>
        /// The board downcast to the concrete ModelBoard, which DetonatorTransition needs; it is
        /// null if the board passed in is another IModelBoard implementation.
        /// </summary>
        private ModelBoard TheBoard;
        
        public DetonatorCommand(IModelGame game, IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<Descriptor> meteoDescriptors, List<ModelCell> inputCells) :
            base(board, transitionFactory, effectFactory, inputCells)
        {
            MeteoDescriptors = meteoDescriptors;
            TheBoard = board as ModelBoard;
        }

        /// <summary>
        /// Overrides the base check, so the command runs even while the board is locked or the
        /// input cells are busy.
        /// </summary>
        public override bool IsAccepted()
        {
            return true;
        }

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            List<ModelCell> damageCells = new List<ModelCell>();
            List<IModelTransition> transitions = new List<IModelTransition>();
            
            // Computed once so the per-cell loop can skip the descriptor search when there is
            // nothing to match.
            bool hasMeteoDescriptors = this.MeteoDescriptors != null && MeteoDescriptors.Count > 0;
            foreach (ModelCell cell in InputCells)            
            {
                if (cell.Piece != null)
                {                    
                    bool hasDescriptor = false;
                    if (hasMeteoDescriptors)
                    {
                        // A cell qualifies if any one of its piece's behavior descriptors appears
                        // in this set; the search stops at the first hit.
                        HashSet<Descriptor> descriptorLookup = new HashSet<Descriptor>(MeteoDescriptors);
                        foreach (Descriptor descriptor in cell.Piece.BehaviorDescriptors)
                        {
                            if (descriptorLookup.Contains(descriptor))
                            {
                                hasDescriptor = true;
                                break;
                            }
                        }
                    }
                    
                    if (hasDescriptor)
                    {
                        damageCells.Add(cell);
                    }
                }
            }
                        
            if (damageCells.Count > 0)
            {
                // Every detonator transition gets this same event, and it is also the fence for
                // the damage step, so damage is sequenced against the detonations rather than
                // against the incoming fence.
                ChainEvent damageComputerFence = new ChainEvent();                

                foreach (ModelCell cell in damageCells)
                {
                    // One transition per cell, each with its own single-cell list, so every piece
                    // detonates as a separate transition.
                    IModelTransition detonatorTransition = this.TransitionFactory.DetonatorTransition(fence, TheBoard, new List<ModelCell>() { cell }, damageComputerFence);
                    transitions.Add(detonatorTransition);
                }
                transitions.AddRange(ApplyDamages(damageComputerFence, damageCells));
            }

            return transitions;
        }

        /// <summary>
        /// Builds Delete matches that send each damage initiator toward a colored cell and resolves
        /// them through a DamageComputer; returns an empty list when there is no initiator or no
        /// colored target.
        /// </summary>
        private List<IModelTransition> ApplyDamages(IBoardEvent fence, List<ModelCell> damageCells)
        {
            List<IModelTransition> transitions = new List<IModelTransition>();

            List<BoardMatch> matches = new List<BoardMatch>();
            List<ModelCell> initiatorCells = new List<ModelCell>();
            List<ModelCell> superCubeCells = new List<ModelCell>();
            // Keyed by the piece's first match descriptor, so only the first cell seen for each
            // color is kept. With red, red, blue pieces in that order, it holds the first red cell
            // and the blue cell.
            Dictionary<Descriptor, ModelCell> colorLookup = new Dictionary<Descriptor, ModelCell>();

            foreach (ModelCell cell in damageCells)
            {
                if (cell.IsDamageInitiator())
                {
                    initiatorCells.Add(cell);
                }
            }
                    
            foreach (ModelCell spawnCell in damageCells)
            {
                if (spawnCell.Piece != null)
                {
                    if (spawnCell.Piece.IsHyperCube)
                    {
                        superCubeCells.Add(spawnCell);
                    }
                    if (spawnCell.Piece.HasColor)
                    {
                        // A colored piece with no match descriptors is stored under a null key.
                        Descriptor key = null;
                        if (spawnCell.Piece.MatchDescriptors.Count > 0)
                        {
                            key = spawnCell.Piece.MatchDescriptors[0];
                        }
                        
                        if (colorLookup.ContainsKey(key))
                        {
                            continue;
                        }
                        colorLookup[key] = spawnCell;
                    }
                }
            }

            List<ModelCell> attractCells = new List<ModelCell>(colorLookup.Values);            
            // If no damaged cell has a colored piece, the fallback looks at all input cells, not
            // only the damaged ones, and takes the first colored piece that is not itself an
            // initiator.
            if (attractCells.Count == 0 && initiatorCells.Count > 0)
            {
                foreach (ModelCell cell in InputCells)
                {
                    if (!cell.IsDamageInitiator() && cell.Piece != null && cell.Piece.HasColor)
                    {                     
                        attractCells.Add(cell);
                        break;
                    }
                }
            }
            if (initiatorCells.Count > 0 && attractCells.Count > 0)
            {
                foreach (ModelCell cell in initiatorCells)
                {
                    // Each initiator becomes a single-cell Delete match aimed at the current first
                    // target cell.
                    matches.Add(new BoardMatch(BoardMatch.Type.Delete, new List<ModelCell>() { cell }, attractCells[0]));

                    // An initiator holding a hyper cube uses up its target color, so the next
                    // initiator gets the next color. With targets red and blue and initiators
                    // hyper A then bomb B, A aims at red, red is dropped, and B aims at blue. The
                    // last target is never removed.
                    if (attractCells.Count > 1 && cell.ContainsHyperCube())
                    {
                        attractCells.RemoveAt(0);
                    }
                }

                // Fenced on the shared detonation event, with the board's own damage post
                // processor.
                DamageComputer damageComputer = new DamageComputer(Board, TransitionFactory, EffectFactory, fence, null, matches, 0, this.Board.DamagePostProcessor);
                transitions.AddRange(damageComputer.ResolveDamage());

            }
            return transitions;
        }
    }
}
