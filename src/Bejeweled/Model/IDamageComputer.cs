/*
 * Computes damage as lists of model transitions. PreResolve receives cells beforehand, and
 * DetonateAt yields the transitions for detonating the given pieces at one cell, under a cause and
 * with a keystone cell.
 */
using System.Collections.Generic;

namespace Bejeweled.Model
{
    public delegate void OnDropCompleteDelegate();
    
    public interface IDamageComputer
    {
        void PreResolve(IEnumerable<ModelCell> preresolved);
        List<IModelTransition> ResolveDamage();
        List<IModelTransition> ResolveAutoMatchDescriptorPromotions();
        List<IModelTransition> DetonateAt(IBoardEvent theCause, ModelCell location, IEnumerable<ModelPiece> pieces, ModelCell keystone);
    }
}
