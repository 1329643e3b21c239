using Bejeweled.Model;

namespace Bejeweled
{
    /// <summary>
    /// I spawn action.
    /// </summary>
    public interface ISpawnAction : IBoardEvent, IViewAction {

        void PatchPiece(ISpawnablePiece piece);
    }
}
