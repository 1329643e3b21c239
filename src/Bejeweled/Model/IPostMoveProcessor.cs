/*
 * Post-move processors attached to a target that lists them. Each has match, drop, mid-cascade,
 * swap and connectivity hooks that take the board plus transition and effect factories, and a
 * Detach method.
 */
using System.Collections.Generic;

namespace Bejeweled.Model
{
    public interface IPostMoveProcessTarget
    {
        List<IPostMoveProcessor> PostMoveProcessors { get; }
    }

    /// <summary>
    /// Shares its hook names with IBoardPostMoveProcessor, but has Detach instead of AdvanceTime
    /// and receives the board and both factories as arguments.
    /// </summary>
    public interface IPostMoveProcessor
    {
        bool DoPostMatchTransitions(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence);
        bool DoPostDropTransitions(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence);
        bool DoMidCascadeTransitions(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence);
        void ConnectivityUpdated(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IBoardEvent why);
        bool DoSwapTransitions(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence, ModelCell a, ModelCell b);

        void Detach();
    }
}
