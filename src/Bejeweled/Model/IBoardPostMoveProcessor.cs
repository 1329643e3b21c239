/*
 * Board-level hooks for after a match, after a drop, mid-cascade and on a swap, each taking a gate
 * and a fence and returning a bool. IPostMoveProcessor declares the same hooks with the board and
 * factories passed in.
 */
using Bejeweled.Boost;

namespace Bejeweled.Model
{
    public interface IBoardPostMoveProcessor
    {
        bool DoPostMatchTransitions(IViewAction gate, IFenceAction fence);
        bool DoPostDropTransitions(IViewAction gate, IFenceAction fence);
        bool DoMidCascadeTransitions(IViewAction gate, IFenceAction fenc);
        bool DoSwapTransitions(IViewAction gate, IFenceAction fence, ModelCell a, ModelCell b);

        void AdvanceTime();
        void ConnectivityUpdated(IBoardEvent why);
    }
}
