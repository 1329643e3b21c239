/*
 * Callbacks for processed board matches and detonations, each given the gate event and the deleted
 * cells, plus argument-free Begin and End. IModelBoard exposes one as DamagePostProcessor.
 */
using System.Collections.Generic;

namespace Bejeweled.Model
{
    public interface IDamagePostProcessor
    {
        void Begin();
        void BoardMatchProcessed(IBoardEvent gate, BoardMatch match, IEnumerable<ModelCell> deleted);
        void DetonationProcessed(IBoardEvent gate, ModelCell location, IEnumerable<ModelCell> affected, IEnumerable<ModelCell> deleted);
        void End();
    }
}
