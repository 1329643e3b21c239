/*
 * Runs one pass of the end-of-game cleanup over the input cells. Dark cubes are first swapped,
 * right away, with one cell of each distinct color. Damage-initiating cells are then collected,
 * and any bomb among them is made able to blow up. Each initiator is aimed at a leftover colored
 * cell through a Delete match resolved by a DamageComputer. If no color is left, the first two
 * initiators are swapped with each other instead. Finally the board is told whether another pass
 * is wanted and that a pass has run at least once.
 */
using System.Collections.Generic;

namespace Bejeweled.Model.Commands
{
    public class LastHurrahCommand : ModelCommand
    {
        public LastHurrahCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells)
            : base(board, transitionFactory, effectFactory, inputCells)
        {
        }

        public override bool IsAccepted()
        {
            return true;
		}

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            List<IModelTransition> transitions = new List<IModelTransition>();
            List<BoardMatch> matches = new List<BoardMatch>();
            List<ModelCell> initiatorCells = new List<ModelCell>();
            List<ModelCell> darkCubeCells = new List<ModelCell>();
            // Holds one cell per first match descriptor, keeping the first cell seen for each
            // color.
            Dictionary<Descriptor, ModelCell> colorLookup = new Dictionary<Descriptor, ModelCell>();

            foreach (ModelCell cell in InputCells)
            {
                if (cell.Piece != null)
                {
                    if (cell.Piece.IsDarkCube)
                    {
                        darkCubeCells.Add(cell);
                    }
                    if (cell.Piece.HasColor)
                    {
                        Descriptor key = null;
                        if (cell.Piece.MatchDescriptors.Count > 0)
                        {
                            key = cell.Piece.MatchDescriptors[0];
                        }
                        
                        if (colorLookup.ContainsKey(key))
                        {
                            continue;
                        }
                        colorLookup[key] = cell;
                    }
                }
            }

            List<ModelCell> attractCells = new List<ModelCell>(colorLookup.Values);            

            // Pairs dark cubes and colors in order until one list runs out. With three dark cubes
            // and two colors, two swaps happen, one dark cube is left, and no color remains for
            // the initiators.
            while (darkCubeCells.Count > 0 && attractCells.Count > 0)
            {
                ModelCell swappingCell = darkCubeCells[0];
                darkCubeCells.RemoveAt(0);
                ModelCell partnerCell = attractCells[0];
                attractCells.RemoveAt(0);

                // The swap transition is applied on the spot instead of being returned, so later
                // steps see the board after the swap.
                TransitionFactory.SwapTransition(fence, EffectFactory, new List<ModelCell>() { swappingCell, partnerCell }, true, null, false, false).Apply();
                initiatorCells.Remove(swappingCell);

            }

            // Initiators are gathered only after the dark-cube swaps, from all input cells.
            foreach (ModelCell cell in InputCells)
            {
                if (cell.IsDamageInitiator())
                {
                    initiatorCells.Add(cell);
                    ModelPiece piece = cell.Piece;
                    if (piece != null)
                    {
                        if (piece.IsDaBomb)
                        {
                            piece.MakeBombBlowUpable();
                        }
                    }
                }
            }

            // With no color left to aim at, the first two initiators that hold a piece are swapped
            // with each other; with fewer than two, nothing happens.
            if (attractCells.Count == 0 && initiatorCells.Count > 0)
            {
                List<ModelCell> swapCells = new List<ModelCell>();
                foreach (ModelCell cell in InputCells)
                {
                    if(cell.Piece != null && cell.IsDamageInitiator())
                    {
                        swapCells.Add(cell);
                    }
                }
                if (swapCells.Count > 1)
                {
                    TransitionFactory.SwapTransition(fence, EffectFactory, new List<ModelCell>() { swapCells[0], swapCells[1] }, true, null, false, false).Apply();
                }
            }
            
            // Runs only if colors outnumber dark cubes, since each swap above used up one color.
            if (initiatorCells.Count > 0 && attractCells.Count > 0)
            {
                foreach (ModelCell cell in initiatorCells)
                {
                    matches.Add(new BoardMatch(BoardMatch.Type.Delete, new List<ModelCell>() { cell }, attractCells[0]));

                    // A hyper-cube initiator moves the remaining initiators on to the next color;
                    // the last color is never removed.
                    if (attractCells.Count > 1 && cell.ContainsHyperCube())
                    {
                        attractCells.RemoveAt(0);
                    }
                }

                DamageComputer damageComputer = new DamageComputer(Board, TransitionFactory, EffectFactory, fence, null, matches, 0, Board.DamagePostProcessor);
                transitions.AddRange(damageComputer.ResolveDamage());
            }
            // Another pass is requested if this pass produced damage transitions or left dark
            // cubes unpaired.
            Board.WeWantMoreLastHurrahs = transitions.Count > 0 || darkCubeCells.Count > 0;
            Board.LastHurrahExecutedAtLeastOnce = true;
            return transitions;
        }
    }
}
