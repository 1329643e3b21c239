/*
 * A board command with three Submit variants, which match IModelBoard's three Add methods by name,
 * and ApplyCommand, which returns its model transitions.
 */
using System.Collections.Generic;

namespace Bejeweled.Model
{
    public interface ICommand
    {
        bool Submit();
        bool SubmitToIdleQueue();
        bool SubmitToImmediateQueue();

        bool IsAccepted();

        List<ModelCell> InputCells { get; }
        List<IModelTransition> ApplyCommand(IBoardEvent gate);
    }
}
